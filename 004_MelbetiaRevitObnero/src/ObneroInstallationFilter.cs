using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace Melbetia.Revit.Obnero
{
    /// <summary>
    /// Lets the user pick the installations that cross a compartment: pipes, conduits, ducts and
    /// cable trays.
    /// </summary>
    public class ObneroInstallationFilter : ISelectionFilter
    {
        private Document document;

        public ObneroInstallationFilter(Document document)
        {
            this.document = document;
        }

        public bool AllowElement(Element element)
        {
            return element is MEPCurve;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return document.GetElement(reference) is MEPCurve;
        }
    }
}
