using Melbetia.Core.Obnero;

namespace Melbetia.Windows.Obnero
{
    /// <summary>
    /// Formularz do wstawiania obiektów ObneroCompartmentationEquipment.
    /// </summary>
    public class InsertObneroCompartmentationEquipmentAction : UserAction
    {
        /// <summary>
        /// Holds the equipment chosen in the dialog as given, without copying it and without a null
        /// check.
        /// </summary>
        public InsertObneroCompartmentationEquipmentAction(ObneroCompartmentationEquipment obneroCompartmentationEquipment)
        {
            ObneroCompartmentationEquipment = obneroCompartmentationEquipment;
        }

        /// <summary>
        /// Właściwość służąca do uzyskania obiektu ObneroCompartmentationEquipment służącego do wstawienia przegrody ogniowej.
        /// </summary>
        public ObneroCompartmentationEquipment ObneroCompartmentationEquipment
        {
            get;
            private set;
        }
    }
}
