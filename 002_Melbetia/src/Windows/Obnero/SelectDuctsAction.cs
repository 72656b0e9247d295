/*
 * Gathers duct instances for a duct manager one at a time, keyed by Reference, so the same duct
 * added twice keeps only its latest instance.
 */
using System.Collections.Generic;
using Melbetia.Core.Obnero;

namespace Melbetia.Windows.Obnero
{
    public class SelectDuctsAction: UserAction
    {
        private ObneroDuctManager obneroDuctManager;

        private List<ObneroDuctInstance> obneroDuctInstances;

        public SelectDuctsAction(ObneroDuctManager obneroDuctManager)
        {
            this.obneroDuctManager = obneroDuctManager;
        }

        public void Add(ObneroDuctInstance obneroDuctInstance)
        {
            // Null instances and those with a null, empty or whitespace Reference are ignored and
            // never create the list.
            if(obneroDuctInstance == null || string.IsNullOrWhiteSpace(obneroDuctInstance.Reference))
            {
                return;
            }

            if (obneroDuctInstances == null)
            {
                obneroDuctInstances = new List<ObneroDuctInstance>();
            }

            // FindIndex returns -1 when no stored duct has this Reference; otherwise the new
            // instance overwrites that slot, so order follows first insertion.
            int index = obneroDuctInstances.FindIndex(x => x.Reference == obneroDuctInstance.Reference);
            if (index == -1)
            {
                obneroDuctInstances.Add(obneroDuctInstance);
            }
            else
            {
                obneroDuctInstances[index] = obneroDuctInstance;
            }
        }

        public List<ObneroDuctInstance> ObneroDuctInstances
        {
            get
            {
                // Returns a copy, or null if Add never accepted anything.
                return obneroDuctInstances == null ? null : new List<ObneroDuctInstance>(obneroDuctInstances);
            }
        }

        public ObneroDuctManager ObneroDuctManager
        {
            get
            {
                return obneroDuctManager;
            }
        }
    }
}
