using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Melbetia.Core.Obnero;
using Melbetia.Windows.Forms.Obnero;
using Melbetia.Windows.Obnero;
using System.Windows.Forms;

namespace Melbetia.Revit.Obnero
{
    /// <summary>
    /// Asks which kind of Obnero system to insert, then shows the system form for it modeless over
    /// the host's window.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class InsertObneroSystem : IExternalCommand
    {
        public Result Execute(ExternalCommandData externalCommandData, ref string message, ElementSet elements)
        {
            ObneroRevitManager obneroRevitManager = ExternalApplication.ObneroRevitManager;
            ObneroSystemManager obneroSystemManager = obneroRevitManager?.ObneroSystemManager;
            if (obneroSystemManager == null)
            {
                return Result.Failed;
            }

            Translator.Translator translator = obneroRevitManager.Translator;

            ObneroSystemType obneroSystemType = ObneroSystemType.Undefined;
            using (ObneroSearchForm obneroSearchForm = new ObneroSearchForm(obneroSystemManager))
            {
                obneroSearchForm.Translator = translator;
                Translator.Query.TranslateControl(translator, obneroSearchForm);

                if (obneroSearchForm.ShowDialog(ExternalApplication.WindowHandle) != DialogResult.OK)
                {
                    return Result.Cancelled;
                }

                obneroSystemType = obneroSearchForm.ObneroSystemType;
            }

            ObneroSystemForm obneroSystemForm = new ObneroSystemForm(obneroSystemManager, obneroSystemType);
            obneroSystemForm.Translator = translator;
            Translator.Query.TranslateControl(translator, obneroSystemForm);

            obneroSystemForm.UserActionRequested += Create.UserActionRequestedEventHandler(obneroRevitManager, obneroSystemForm);
            obneroSystemForm.Show(Query.Owner());

            return Result.Succeeded;
        }
    }
}
