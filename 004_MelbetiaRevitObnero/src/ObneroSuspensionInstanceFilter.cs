/*
 * A selection filter that admits only duct fitting family instances carrying at least one
 * suspension parameter. The parameter names are resolved once, through the translator, when the
 * filter is built, and every reference passes.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using System.Collections.Generic;

namespace Melbetia.Revit.Obnero
{
    /// <summary>
    /// Lets the user pick duct fittings that carry any of the suspension parameters.
    /// </summary>
    public class ObneroSuspensionInstanceFilter : ISelectionFilter
    {
        private List<string> parameterNames;

        public ObneroSuspensionInstanceFilter(Translator.Translator translator)
        {
            parameterNames = Query.SuspensionParameterNames(translator);
        }

        public bool AllowElement(Element element)
        {
            // A null name list makes nothing pickable.
            if (!(element is FamilyInstance) || element.Category?.Id.Value != (long)BuiltInCategory.OST_DuctFitting || parameterNames == null)
            {
                return false;
            }

            // An empty list also rejects every element, because Exists finds no match.
            return parameterNames.Exists(x => element.LookupParameter(x) != null);
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return true;
        }
    }
}
