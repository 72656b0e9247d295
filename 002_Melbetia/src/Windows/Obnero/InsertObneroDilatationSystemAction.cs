using Melbetia.Core.Obnero;

namespace Melbetia.Windows.Obnero
{
    /// <summary>
    /// Formularz Wstawianie dylatacji typu ŚCIANA.
    /// </summary>
    public class InsertObneroDilatationSystemAction : UserAction
    {
        /// <summary>
        /// Both values are stored as given and can be set only here, since the properties have no
        /// setter.
        /// </summary>
        public InsertObneroDilatationSystemAction(ObneroDilatationSystem obneroDilatationSystem, ObneroDilatationInstance obneroDilatationInstance)
        {
            ObneroDilatationSystem = obneroDilatationSystem;
            ObneroDilatationInstance = obneroDilatationInstance;
        }

        /// <summary>
        /// Właściwość służąca do pobierania systemu dylatacji wybranego w formularzu.
        /// </summary>
        public ObneroDilatationSystem ObneroDilatationSystem
        {
            get;
        }

        /// <summary>
        /// Obiekt zastosowania systemu dylatacji.
        /// </summary>
        public ObneroDilatationInstance ObneroDilatationInstance
        {
            get;
        }
    }
}
