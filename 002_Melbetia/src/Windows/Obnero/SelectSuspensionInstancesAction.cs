/*
 * Collects suspension instances for a duct manager, with at most one entry per Reference, and
 * hands them out as copies; the manager is set once in the constructor.
 */
using System.Collections.Generic;
using Melbetia.Core.Obnero;

namespace Melbetia.Windows.Obnero
{
    public class SelectSuspensionInstancesAction : UserAction
    {
        private ObneroDuctManager obneroDuctManager;

        private List<ObneroSuspensionInstance> obneroSuspensionInstances;

        public SelectSuspensionInstancesAction(ObneroDuctManager obneroDuctManager)
        {
            this.obneroDuctManager = obneroDuctManager;
        }

        public void Add(ObneroSuspensionInstance obneroSuspensionInstance)
        {
            // Blank references are rejected before the list exists, so an action that received
            // only rejected Adds still reports null, not an empty list.
            if(obneroSuspensionInstance == null || string.IsNullOrWhiteSpace(obneroSuspensionInstance.Reference))
            {
                return;
            }

            if (obneroSuspensionInstances == null)
            {
                obneroSuspensionInstances= new List<ObneroSuspensionInstance>();
            }

            // With stored references "a" and "b", adding a new "b" gives index 1 and replaces the
            // old item, keeping the count at two; a new "c" gives -1 and is appended.
            int index = obneroSuspensionInstances.FindIndex(x => x.Reference == obneroSuspensionInstance.Reference);
            if (index == -1)
            {
                obneroSuspensionInstances.Add(obneroSuspensionInstance);
            }
            else
            {
                obneroSuspensionInstances[index] = obneroSuspensionInstance;
            }
        }

        public List<ObneroSuspensionInstance> ObneroSuspensionInstances
        {
            get
            {
                // The copy keeps callers from editing the stored list directly, which protects the
                // one-per-Reference rule.
                return obneroSuspensionInstances == null ? null : new List<ObneroSuspensionInstance>(obneroSuspensionInstances);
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
