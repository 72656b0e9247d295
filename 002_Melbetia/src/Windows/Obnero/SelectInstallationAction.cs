using Melbetia.Core.Obnero;
using System.Collections.Generic;

namespace Melbetia.Windows.Obnero
{
    /// <summary>
    /// Formularz wyboru przejścia z zestawieni Obnero.
    /// </summary>
    public class SelectInstallationAction : UserAction
    {
        /// <summary>
        /// The list of installations starts out null and is filled through Add.
        /// </summary>
        public SelectInstallationAction()
        {
        }

        /// <summary>
        /// Lista dodanych przejść.
        /// </summary>
        public List<ObneroInstallation> ObneroInstallations
        {
            get;
            private set;
        }

        /// <summary>
        /// Metoda służąca do pobierania do listy ObneroInstallations.
        /// </summary>
        /// <param name="obneroInstallation">Przejście z zestawienia Obnero.</param>
        public void Add(ObneroInstallation obneroInstallation)
        {
            // Null installations are skipped. Entries are kept in order, and duplicates are
            // allowed.
            if (obneroInstallation == null)
            {
                return;
            }

            if (ObneroInstallations == null)
            {
                ObneroInstallations = new List<ObneroInstallation>();
            }

            ObneroInstallations.Add(obneroInstallation);
        }
    }
}
