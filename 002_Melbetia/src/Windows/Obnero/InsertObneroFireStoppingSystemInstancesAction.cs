using Melbetia.Core.Obnero;
using System.Collections.Generic;

namespace Melbetia.Windows.Obnero
{
    /// <summary>
    /// Formularz służący do wstawiania systemów ogniochromnych dedykowany dla systemu Obnero.
    /// </summary>
    public class InsertObneroFireStoppingSystemInstancesAction : UserAction
    {
        /// <summary>
        /// The result list starts out null; a dialog fills it through Add.
        /// </summary>
        public InsertObneroFireStoppingSystemInstancesAction()
        {
        }

        /// <summary>
        /// Właściwość służąca do uzyskiwania listy z utworzonymi systemami ogniochronnymi.
        /// </summary>
        public List<ObneroFireStoppingSystemInstance> ObneroFireStoppingSystemInstances
        {
            // Null until the first non-null Add, so a dialog that adds nothing leaves this
            // property null.
            get;
            private set;
        }

        /// <summary>
        /// Metoda służąca do dodawania do listy ObneroFireStoppingSystemInstances.
        /// </summary>
        /// <param name="obneroFireStoppingSystemInstance">Zastosowanie systemu ogniochronnego.</param>
        public void Add(ObneroFireStoppingSystemInstance obneroFireStoppingSystemInstance)
        {
            // Null systems are skipped. The order of addition is kept and duplicates are not
            // removed.
            if(obneroFireStoppingSystemInstance == null)
            {
                return;
            }

            if (ObneroFireStoppingSystemInstances == null)
            {
                ObneroFireStoppingSystemInstances = new List<ObneroFireStoppingSystemInstance>();
            }

            ObneroFireStoppingSystemInstances.Add(obneroFireStoppingSystemInstance);
        }
    }
}
