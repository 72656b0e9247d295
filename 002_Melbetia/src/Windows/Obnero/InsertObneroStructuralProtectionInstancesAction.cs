using Melbetia.Core.Obnero;
using System.Collections.Generic;

namespace Melbetia.Windows.Obnero
{
    /// <summary>
    /// Formularz służący do wstawiania systemów ochrony konstrukcji.
    /// </summary>
    public class InsertObneroStructuralProtectionInstancesAction : UserAction
    {
        /// <summary>
        /// The list starts out null and grows only through Add.
        /// </summary>
        public InsertObneroStructuralProtectionInstancesAction()
        {
        }

        /// <summary>
        /// Lista zdefiniowanych zastosowań systemów ochrony konstrukcji.
        /// </summary>
        public List<ObneroStructuralProtectionInstance> ObneroStructuralProtectionInstances
        {
            // Null until the first non-null Add; callers must check for null before iterating.
            get;
            private set;
        }

        /// <summary>
        /// Metoda do dodawania elementu instancji systemu do listy ObneroStructuralProtectionInstances.
        /// </summary>
        /// <param name="obneroStructuralProtectionInstance">Zastosowanie systemu ochrony konstrukcji.</param>
        public void Add(ObneroStructuralProtectionInstance obneroStructuralProtectionInstance)
        {
            // Null instances are dropped. Nothing is deduplicated, so adding the same instance
            // twice stores it twice.
            if(obneroStructuralProtectionInstance == null)
            {
                return;
            }

            if (ObneroStructuralProtectionInstances == null)
            {
                ObneroStructuralProtectionInstances = new List<ObneroStructuralProtectionInstance>();
            }

            ObneroStructuralProtectionInstances.Add(obneroStructuralProtectionInstance);
        }
    }
}
