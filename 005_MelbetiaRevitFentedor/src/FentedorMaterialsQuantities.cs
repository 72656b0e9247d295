/*
 * Collects the Fentedor system instances of the active document and turns the manager's system and
 * material quantities into rows of category, name, rounded quantity and unit. It then asks the
 * user for an .xlsx path and writes the rows through the materials usage template. Cancelling the
 * dialog returns Cancelled before anything is written.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Melbetia.Core;
using Melbetia.Core.Fentedor;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Melbetia.Revit.Fentedor
{
    /// <summary>
    /// Writes the areas of the Fentedor systems in the open document, then the quantities of
    /// their materials, into a copy of the materials usage workbook, saved where the user chooses.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class FentedorMaterialsQuantities : IExternalCommand
    {
        public Result Execute(ExternalCommandData externalCommandData, ref string message, ElementSet elements)
        {
            Document document = externalCommandData.Application.ActiveUIDocument?.Document;
            FentedorRevitManager fentedorRevitManager = ExternalApplication.FentedorRevitManager;
            if (document == null || fentedorRevitManager == null)
            {
                return Result.Failed;
            }

            Translator.Translator translator = fentedorRevitManager.Translator;
            FentedorSystemManager fentedorSystemManager = fentedorRevitManager.FentedorSystemManager;

            List<FentedorSystemInstance> fentedorSystemInstances = document.FentedorSystemInstances(translator);

            List<Tuple<string, string, double, string>> rows = new List<Tuple<string, string, double, string>>();
            string category = translator.TranslateExcel("[System]", "System");
            // System rows come before material rows, each tagged with its translated category
            // label; a null list from the manager adds no rows instead of failing.
            fentedorSystemManager.GetSystemQuantities(fentedorSystemInstances)?.ForEach(x => rows.Add(new Tuple<string, string, double, string>(category, x.Name, x.RoundedQuantity(), x.Unit)));
            category = translator.TranslateExcel("[Material]", "Materiał");
            fentedorSystemManager.GetMaterialQuantities(fentedorSystemInstances)?.ForEach(x => rows.Add(new Tuple<string, string, double, string>(category, x.Name, x.RoundedQuantity(), x.Unit)));

            string path = null;
            // The rows are gathered before the dialog, so the quantity work runs even when the
            // user then cancels.
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "Excel (*.xlsx)|*.xlsx";
                if (saveFileDialog.ShowDialog(ExternalApplication.WindowHandle) != DialogResult.OK)
                {
                    return Result.Cancelled;
                }

                path = saveFileDialog.FileName;
            }

            // The template path comes from the translator; a false result from the writer becomes
            // Failed with no message set.
            if (!Obnero.Modify.WriteMaterialsUsage(Query.MaterialsUsageTemplatePath(translator), path, rows, translator))
            {
                return Result.Failed;
            }

            return Result.Succeeded;
        }
    }
}
