/*
 * Duplicate-type-names handler that, in Revit's copy API, cancels the copy whenever duplicate type
 * names are found.
 */
using Autodesk.Revit.DB;

namespace Melbetia.Revit.Obnero
{
    internal class DestinationDuplicateTypeNamesHandler_Abort : IDuplicateTypeNamesHandler
    {
        public DuplicateTypeAction OnDuplicateTypeNamesFound(DuplicateTypeNamesHandlerArgs args)
        {
            return DuplicateTypeAction.Abort;
        }
    }
}
