using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace Melbetia.Revit.Obnero
{
    /// <summary>
    /// Lets the user pick structural columns and beams.
    /// </summary>
    public class CasingSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element element)
        {
            long? id = element?.Category?.Id.Value;

            return element is FamilyInstance && (id == (long)BuiltInCategory.OST_StructuralColumns || id == (long)BuiltInCategory.OST_StructuralFraming);
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return true;
        }
    }
}
