/*
 * Duplicate-type-names handler that, in Revit's copy API, resolves each clash by keeping the
 * destination document's existing types.
 */
using Autodesk.Revit.DB;

namespace Melbetia.Revit.Obnero
{
    internal class DestinationDuplicateTypeNamesHandler_UseDestinatonTypes : IDuplicateTypeNamesHandler
    {
        public DuplicateTypeAction OnDuplicateTypeNamesFound(DuplicateTypeNamesHandlerArgs args)
        {
            return DuplicateTypeAction.UseDestinationTypes;
        }
    }
}
