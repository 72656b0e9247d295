/*
 * Carries a duct manager and a snapshot of duct instances. The constructor copies the sequence and
 * each read of ObneroDuctInstances returns a new copy, so neither the caller's sequence nor a
 * reader can change the stored list; a null input yields null.
 */
using Melbetia.Core.Obnero;
using System.Collections.Generic;

namespace Melbetia.Windows.Obnero
{
    public class SelectDuctSurfaceAction : UserAction
    {
        private List<ObneroDuctInstance> obneroDuctInstances;

        public ObneroDuctManager ObneroDuctManager { get; }

        public SelectDuctSurfaceAction(ObneroDuctManager obneroDuctManager, IEnumerable<ObneroDuctInstance> obneroDuctInstances)
        {
            ObneroDuctManager = obneroDuctManager;
            this.obneroDuctInstances = obneroDuctInstances == null ? null : new List<ObneroDuctInstance>(obneroDuctInstances);
        }

        public List<ObneroDuctInstance> ObneroDuctInstances
        {
            get
            {
                return obneroDuctInstances == null ? null : new List<ObneroDuctInstance>(obneroDuctInstances);
            }
        }
    }
}
