/*
 * Carries a casing manager and a fixed snapshot of casing instances. The list is copied in the
 * constructor and again on every read, and a null input stays null.
 */
using Melbetia.Core.Obnero;
using System.Collections.Generic;

namespace Melbetia.Windows.Obnero
{
    public class SelectCasingSurfaceAction : UserAction
    {
        private List<ObneroCasingInstance> obneroCasingInstances;

        public ObneroCasingManager ObneroCasingManager { get; }

        public SelectCasingSurfaceAction(ObneroCasingManager obneroCasingManager, IEnumerable<ObneroCasingInstance> obneroCasingInstance)
        {
            ObneroCasingManager = obneroCasingManager;

            obneroCasingInstances = obneroCasingInstance == null ? null : new List<ObneroCasingInstance>(obneroCasingInstance);
        }

        public List<ObneroCasingInstance> ObneroCasingInstances
        {
            get
            {
                return obneroCasingInstances == null ? null : new List<ObneroCasingInstance>(obneroCasingInstances);
            }
        }
    }
}
