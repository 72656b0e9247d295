/*
 * Selection filter that lets the pointer pass over any element but accepts a picked reference only
 * when it resolves, in the stored document, to the element id given at construction.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace Melbetia.Revit.Fentedor
{
    public class FentedorElementFilter : ISelectionFilter
    {
        private Document document;
        private ElementId elementId;
        public FentedorElementFilter(Document document, ElementId elementId)
        {
            this.elementId = elementId;
            this.document = document;
        }
        public bool AllowElement(Autodesk.Revit.DB.Element element)
        {
            return true;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            Element element = document.GetElement(reference);
            if (element == null)
                return false;

            if (element.Id != elementId)
                return false;

            return true;
        }
    }

}
