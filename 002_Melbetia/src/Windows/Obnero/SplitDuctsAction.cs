/*
 * Carries a request to split duct instances under a duct manager. The ducts, a length and a remove
 * flag are fixed at construction and exposed read-only.
 */
using System.Collections.Generic;
using Melbetia.Core.Obnero;

namespace Melbetia.Windows.Obnero
{
    public class SplitDuctsAction : UserAction
    {
        private ObneroDuctManager obneroDuctManager;

        private double length;

        private List<ObneroDuctInstance> obneroDuctInstances;

        private bool remove;

        public SplitDuctsAction(ObneroDuctManager obneroDuctManager, IEnumerable<ObneroDuctInstance> obneroDuctInstances, double length, bool remove)
        {
            this.obneroDuctManager = obneroDuctManager;
            // The ducts are copied so the request keeps the selection made when it was built; null
            // stays null.
            this.obneroDuctInstances = obneroDuctInstances == null ? null : new List<ObneroDuctInstance>(obneroDuctInstances);
            // The length is stored as given, with no range check here, so zero or negative values
            // pass through to whatever reads Length.
            this.length = length;
            this.remove = remove;
        }

        public double Length
        {
            get
            {
                return length;
            }
        }

        public List<ObneroDuctInstance> ObneroDuctInstances
        {
            get
            {
                return obneroDuctInstances == null ? null : new List<ObneroDuctInstance>(obneroDuctInstances);
            }
        }

        public bool Remove
        {
            get
            {
                return remove;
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
