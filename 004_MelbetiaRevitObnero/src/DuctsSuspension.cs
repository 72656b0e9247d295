using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Melbetia.Windows.Obnero;

namespace Melbetia.Revit.Obnero
{
    /// <summary>
    /// Shows the duct suspension form modeless over the host's window.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class DuctsSuspension : IExternalCommand
    {
        public Result Execute(ExternalCommandData externalCommandData, ref string message, ElementSet elements)
        {
            ObneroRevitManager obneroRevitManager = ExternalApplication.ObneroRevitManager;
            if (obneroRevitManager?.ObneroSystemManager == null)
            {
                return Result.Failed;
            }

            DuctSuspensionForm ductSuspensionForm = new DuctSuspensionForm(obneroRevitManager.ObneroSystemManager);
            ductSuspensionForm.Translator = obneroRevitManager.Translator;
            Translator.Query.TranslateControl(obneroRevitManager.Translator, ductSuspensionForm);

            ductSuspensionForm.UserActionRequested += Create.UserActionRequestedEventHandler(obneroRevitManager, ductSuspensionForm);
            ductSuspensionForm.Show(Query.Owner());

            return Result.Succeeded;
        }
    }
}
