using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace Melbetia.Revit.Obnero
{
    /// <summary>
    /// Lets the user pick walls, floors, ceilings and roofs, in the document or in a linked model.
    /// </summary>
    public class ObneroCompartmentFilter : ISelectionFilter
    {
        private Document document;

        public ObneroCompartmentFilter(Document document)
        {
            this.document = document;
        }

        /// <summary>
        /// Link instances pass, so that a pick in a linked model can reach its compartments.
        /// </summary>
        public bool AllowElement(Element element)
        {
            return element is RevitLinkInstance || element is Wall || element is Floor || element is Ceiling || element is RoofBase;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            HostObject hostObject = Query.Element<HostObject>(document, reference);

            return hostObject is Wall || hostObject is Floor || hostObject is Ceiling || hostObject is RoofBase;
        }
    }
}
