/*
 * Reports every external command that uses this availability class as enabled, whatever the
 * document or selection.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

namespace Melbetia.Revit.Fentedor
{
    public class AlwaysAvailableExternalCommandAvailability : IExternalCommandAvailability
    {
        public bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
        {
            return true;
        }
    }
}
