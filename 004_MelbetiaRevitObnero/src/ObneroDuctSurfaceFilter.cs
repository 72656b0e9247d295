using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI.Selection;
using Melbetia.Windows.Obnero;

namespace Melbetia.Revit.Obnero
{
    /// <summary>
    /// Lets the user pick planar faces of the ducts already chosen in the action.
    /// </summary>
    public class ObneroDuctSurfaceFilter : ISelectionFilter
    {
        private Document document;
        private SelectDuctSurfaceAction selectDuctSurfaceAction;

        public ObneroDuctSurfaceFilter(Document document, SelectDuctSurfaceAction selectDuctSurfaceAction, string language)
        {
            this.document = document;
            this.selectDuctSurfaceAction = selectDuctSurfaceAction;
        }

        public bool AllowElement(Element element)
        {
            if (!(element is Duct))
            {
                return false;
            }

            string reference = new Reference(element).ConvertToStableRepresentation(document);

            return selectDuctSurfaceAction?.ObneroDuctInstances?.Find(x => x.Reference == reference) != null;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            Element element = document.GetElement(reference);

            return AllowElement(element) && element.GetGeometryObjectFromReference(reference) is PlanarFace;
        }
    }
}
