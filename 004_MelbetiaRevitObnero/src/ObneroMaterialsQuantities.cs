using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Melbetia.Core.Obnero;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Melbetia.Revit.Obnero
{
    /// <summary>
    /// Writes the quantities of the Obnero systems in the open document into a copy of the
    /// materials usage workbook, saved where the user chooses.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class ObneroMaterialsQuantities : IExternalCommand
    {
        public Result Execute(ExternalCommandData externalCommandData, ref string message, ElementSet elements)
        {
            Document document = externalCommandData.Application.ActiveUIDocument?.Document;
            ObneroRevitManager obneroRevitManager = ExternalApplication.ObneroRevitManager;
            if (document == null || obneroRevitManager == null)
            {
                return Result.Failed;
            }

            Translator.Translator translator = obneroRevitManager.Translator;

            ObneroQuantityItemCollection obneroQuantityItemCollection = document.ObneroQuantityItemCollection(obneroRevitManager.ObneroSystemManager, translator);
            List<Tuple<string, string, double, string>> rows = obneroQuantityItemCollection.ToList().ConvertAll(x => new Tuple<string, string, double, string>(x.Category, x.Name, x.GetQuantity(), Translator.Query.TranslateEnum(translator, x.ObneroQuantityUnit)));

            string path = null;
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "Excel (*.xlsx)|*.xlsx";
                if (saveFileDialog.ShowDialog(ExternalApplication.WindowHandle) != DialogResult.OK)
                {
                    return Result.Cancelled;
                }

                path = saveFileDialog.FileName;
            }

            if (!Modify.WriteMaterialsUsage(Core.Obnero.Query.MaterialsUsageTemplatePath(), path, rows, translator))
            {
                return Result.Failed;
            }

            return Result.Succeeded;
        }
    }
}
