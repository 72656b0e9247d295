using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using Melbetia.Windows.Obnero;

namespace Melbetia.Revit.Obnero
{
    /// <summary>
    /// Lets the user pick planar faces for the casings of the action.
    /// </summary>
    public class ObneroCasingSurfaceFilter : ISelectionFilter
    {
        private Document document;

        public ObneroCasingSurfaceFilter(Document document, SelectCasingSurfaceAction selectCasingSurfaceAction)
        {
            this.document = document;
        }

        public bool AllowElement(Element element)
        {
            return true;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return document.GetElement(reference)?.GetGeometryObjectFromReference(reference) is PlanarFace;
        }
    }
}
