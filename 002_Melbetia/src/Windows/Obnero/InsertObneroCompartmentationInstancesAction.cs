using Melbetia.Core.Obnero;
using System.Collections.Generic;

namespace Melbetia.Windows.Obnero
{
    /// <summary>
    /// Formularz do wstawiania obiektów ObneroCompartmentationInstance.
    /// </summary>
    public class InsertObneroCompartmentationInstancesAction : UserAction
    {
        /// <summary>
        /// The list of instances starts out null and is filled only through Add.
        /// </summary>
        public InsertObneroCompartmentationInstancesAction()
        {
        }

        /// <summary>
        /// Właściwość służąca do uzyskiwania listy z utworzonymi zastosowaniami.
        /// </summary>
        public List<ObneroCompartmentationInstance> ObneroCompartmentationInstances
        {
            // Stays null until Add receives its first non-null instance; consumers must treat null
            // as an empty result.
            get;
            private set;
        }

        /// <summary>
        /// Metoda służąca do dodawania do listy ObneroCompartmentationInstances.
        /// </summary>
        /// <param name="obneroCompartmentationInstance">Obiekt typu ObneroCompartmentationInstance.</param>
        public void Add(ObneroCompartmentationInstance obneroCompartmentationInstance)
        {
            // Null is ignored, so every stored entry is non-null. The same instance added twice is
            // kept twice.
            if (obneroCompartmentationInstance == null)
            {
                return;
            }

            if (ObneroCompartmentationInstances == null)
            {
                ObneroCompartmentationInstances = new List<ObneroCompartmentationInstance>();
            }

            ObneroCompartmentationInstances.Add(obneroCompartmentationInstance);
        }
    }
}
