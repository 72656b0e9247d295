using Melbetia.Core.Obnero;
using System.Collections.Generic;

namespace Melbetia.Windows.Obnero
{
    /// <summary>
    /// Formularz Kreator systemów ogniochronnych dedykowany dla Obnero. Pozwala na utworzenie systemu dla wielu otworów.
    /// </summary>
    public class CreateObneroFireStoppingSystemInstancesAction : UserAction
    {
        /// <summary>
        /// Multiple tells the consumer whether the created systems go into several openings at
        /// once.
        /// </summary>
        public CreateObneroFireStoppingSystemInstancesAction(ObneroSystemManager obneroSystemManager, bool multiple, IEnumerable<ObneroCompartment> obneroCompartments, IEnumerable<ObneroInstallation> obneroInstallations)
        {
            ObneroSystemManager = obneroSystemManager;
            Multiple = multiple;

            // Compartment and installation lists are copied only when given. Otherwise they stay
            // null, not empty, so readers must check for null.
            if (obneroCompartments != null)
            {
                ObneroCompartments = new List<ObneroCompartment>(obneroCompartments);
            }
            
            if(obneroInstallations != null)
            {
                ObneroInstallations = new List<ObneroInstallation>(obneroInstallations);
            }
            
        }

        /// <summary>
        /// Właściwość do określania, czy utworzone systemy powinny zostać umieszczone w wielu otworach jednocześnie.
        /// </summary>
        public bool Multiple
        {
            get;
            private set;
        }

        /// <summary>
        /// Lista obiektów przegród ogniowych.
        /// </summary>
        public List<ObneroCompartment> ObneroCompartments
        {
            get;
            private set;
        }

        /// <summary>
        /// Lista obiektów przejść ogniowych.
        /// </summary>
        public List<ObneroInstallation> ObneroInstallations
        {
            get;
            private set;
        }

        /// <summary>
        /// Obiekt zarządzający systemami ogniochronnymi.
        /// </summary>
        public ObneroSystemManager ObneroSystemManager
        {
            get;
            private set;
        }

        /// <summary>
        /// Lista utworzonych systemów ogniochronnych.
        /// </summary>
        public List<ObneroFireStoppingSystemInstance> ObneroFireStoppingSystemInstances
        {
            // Stays null until the first non-null Add; readers must treat null as "nothing
            // created".
            get;
            private set;
        }

        /// <summary>
        /// Metoda służąca do dodawania do listy ObneroFireStoppingSystemInstances.
        /// </summary>
        /// <param name="obneroFireStoppingSystemInstance">Zastosowanie systemu ogniochronnego.</param>
        public void Add(ObneroFireStoppingSystemInstance  obneroFireStoppingSystemInstance)
        {
            // Null entries are dropped silently, so the list never holds null.
            if (obneroFireStoppingSystemInstance == null)
            {
                return;
            }

            // The list is created lazily on the first real entry. Duplicates are not checked here,
            // unlike the keyed selection actions.
            if (ObneroFireStoppingSystemInstances == null)
            {
                ObneroFireStoppingSystemInstances = new List<ObneroFireStoppingSystemInstance>();
            }

            ObneroFireStoppingSystemInstances.Add(obneroFireStoppingSystemInstance);
        }
    }
}
