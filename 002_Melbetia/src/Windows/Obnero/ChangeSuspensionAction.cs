/*
 * Carries a request to change suspension instances under a duct manager. The constructor fixes the
 * instances, a visibility flag and flags for ducts and fittings, and no member alters them
 * afterwards. Readers get the values through getters.
 */
using Melbetia.Core.Obnero;
using System.Collections.Generic;

namespace Melbetia.Windows.Obnero
{
    public class ChangeSuspensionAction : UserAction
    {
        private bool visible;
        private ObneroDuctManager obneroDuctManager;
        private List<ObneroSuspensionInstance> obneroSuspensionInstances;
        private bool ducts;
        private bool fittings;

        public ChangeSuspensionAction(ObneroDuctManager obneroDuctManager, IEnumerable<ObneroSuspensionInstance> obneroSuspensionInstances, bool visible, bool ducts, bool fittings)
        {
            this.obneroDuctManager = obneroDuctManager;
            // Copying the sequence freezes the selection as it was when the action was built; null
            // stays null rather than becoming an empty list, so consumers have to test for null.
            this.obneroSuspensionInstances = obneroSuspensionInstances == null ? null : new List<ObneroSuspensionInstance>(obneroSuspensionInstances);
            this.visible = visible;

            this.ducts = ducts;
            this.fittings = fittings;
        }

        public List<ObneroSuspensionInstance> ObneroSuspensionInstances
        {
            get
            {
                // Each read returns a fresh list, so a caller that adds or removes items changes
                // only its own copy; the instances in that copy are the same shared objects.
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

        public bool Visible
        {
            get
            {
                return visible;
            }
        }

        public bool Ducts
        {
            get
            {
                return ducts;
            }
        }

        public bool Fittings
        {
            get
            {
                return fittings;
            }
        }
    }
}
