using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI.Selection;
using Melbetia.Core.Obnero;

namespace Melbetia.Revit.Obnero
{
    /// <summary>
    /// Lets the user pick ducts whose type the duct manager knows.
    /// </summary>
    public class ObneroDuctFilter : ISelectionFilter
    {
        private ObneroDuctManager obneroDuctManager;
        private string language;

        public ObneroDuctFilter(ObneroDuctManager obneroDuctManager, string language)
        {
            this.obneroDuctManager = obneroDuctManager;
            this.language = language;
        }

        public bool AllowElement(Element element)
        {
            return element is Duct && obneroDuctManager != null && obneroDuctManager.IsValid(element.Name, language);
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return true;
        }
    }
}
