using Melbetia.Core.Obnero;

namespace Melbetia.Windows.Obnero
{
    /// <summary>
    /// Formularz wyboru typu zastosowania dla ściany typu DYLATACJA.
    /// </summary>
    public class SelectObneroDilatationInstanceAction : UserAction
    {
        /// <summary>
        /// The dilatation type is fixed at construction. The chosen instance is written later
        /// through the public setter.
        /// </summary>
        public SelectObneroDilatationInstanceAction(ObneroDilatationType obneroDilatationType)
        {
            ObneroDilatationType = obneroDilatationType;
        }

        /// <summary>
        /// Właściwość służąca do pobierania systemu dylatacji wybranego w formularzu.
        /// </summary>
        public ObneroDilatationType ObneroDilatationType
        {
            get;
        }

        /// <summary>
        /// Obiekt zastosowania systemu dylatacji wybranego w formularzu.
        /// </summary>
        public ObneroDilatationInstance ObneroDilatationInstance
        {
            // Publicly settable, so the dialog can store its choice here; it stays null until the
            // dialog sets it.
            get;
            set;
        }
    }
}
