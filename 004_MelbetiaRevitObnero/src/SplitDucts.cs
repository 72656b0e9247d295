/*
 * Command that opens the split-ducts form for the shared Obnero manager. The form gets the
 * manager's system manager and translator, its controls are translated, and its action requests go
 * to a handler built from the manager and the form.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Melbetia.Windows.Obnero;

namespace Melbetia.Revit.Obnero
{
    /// <summary>
    /// Shows the split-ducts form modeless over the host's window.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class SplitDucts : IExternalCommand
    {
        public Result Execute(ExternalCommandData externalCommandData, ref string message, ElementSet elements)
        {
            ObneroRevitManager obneroRevitManager = ExternalApplication.ObneroRevitManager;
            // Fails when the application holds no manager or its system manager is null.
            if (obneroRevitManager?.ObneroSystemManager == null)
            {
                return Result.Failed;
            }

            SplitDuctsForm splitDuctsForm = new SplitDuctsForm(obneroRevitManager.ObneroSystemManager);
            splitDuctsForm.Translator = obneroRevitManager.Translator;
            Translator.Query.TranslateControl(obneroRevitManager.Translator, splitDuctsForm);

            splitDuctsForm.UserActionRequested += Create.UserActionRequestedEventHandler(obneroRevitManager, splitDuctsForm);
            // Show is modeless, so the command returns Succeeded while the form stays open.
            splitDuctsForm.Show(Query.Owner());

            return Result.Succeeded;
        }
    }
}
