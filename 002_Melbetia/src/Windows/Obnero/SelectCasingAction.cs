/*
 * Collects the casing instances chosen for a casing manager and keeps at most one per Reference.
 */
using System.Collections.Generic;
using Melbetia.Core.Obnero;

namespace Melbetia.Windows.Obnero
{
    public class SelectCasingAction : UserAction
    {
        private ObneroCasingManager obneroCasingManager;

        private List<ObneroCasingInstance> obneroCasingInstances;

        public SelectCasingAction(ObneroCasingManager obneroCasingManager)
        {
            this.obneroCasingManager = obneroCasingManager;
        }

        public void Add(ObneroCasingInstance obneroCasingInstance)
        {
            // Items without a usable Reference are dropped without notice, because Reference is
            // the key used for replacement.
            if(obneroCasingInstance == null || string.IsNullOrWhiteSpace(obneroCasingInstance.Reference))
            {
                return;
            }

            if (obneroCasingInstances == null)
            {
                obneroCasingInstances = new List<ObneroCasingInstance>();
            }

            // Matching uses ordinal string equality. Adding A with Reference "x", then B with "y",
            // then C with "x" leaves [C, B], with the newer item taking the older one's position.
            int index = obneroCasingInstances.FindIndex(x => x.Reference == obneroCasingInstance.Reference);
            if (index == -1)
            {
                obneroCasingInstances.Add(obneroCasingInstance);
            }
            else
            {
                obneroCasingInstances[index] = obneroCasingInstance;
            }
        }

        public List<ObneroCasingInstance> ObneroCasingInstances
        {
            get
            {
                // This is null until the first accepted Add; otherwise it is a copy, so callers
                // cannot get around the Reference rule.
                return obneroCasingInstances == null ? null : new List<ObneroCasingInstance>(obneroCasingInstances);
            }
        }

        public ObneroCasingManager ObneroCasingManager
        {
            get
            {
                return obneroCasingManager;
            }
        }
    }
}
