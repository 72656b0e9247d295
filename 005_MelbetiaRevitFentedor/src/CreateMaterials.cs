/*
 * Revit external command that gathers the material names used by the systems of each type the
 * shared system manager lists, creates one material per distinct name in a new imperial project,
 * and saves that project to a file the user picks. The steps run in a fixed order: manager check,
 * save dialog, name gathering, removal of any existing file, one transaction, then save and close.
 * It returns Cancelled when the dialog is dismissed and Failed when the manager, the path or any
 * names are missing.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Melbetia.Core.Fentedor;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Melbetia.Revit.Fentedor
{
    /// <summary>
    /// Manual transaction mode means the command must open its own Transaction, as it does around
    /// Material.Create.
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class CreateMaterials : IExternalCommand
    {
        public Result Execute(ExternalCommandData externalCommandData, ref string message, ElementSet elements)
        {
            FentedorSystemManager fentedorSystemManager = ExternalApplication.FentedorRevitManager?.FentedorSystemManager;
            if (fentedorSystemManager == null)
            {
                return Result.Failed;
            }

            // The translator is used only to name the transaction below.
            Translator.Translator translator = ExternalApplication.FentedorRevitManager?.Translator;

            string path = null;
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "Project Files (*.rvt)|*.rvt|All files (*.*)|*.*";
                saveFileDialog.FilterIndex = 1;
                saveFileDialog.RestoreDirectory = true;

                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return Result.Cancelled;
                }

                path = saveFileDialog.FileName;
            }
            
            if(string.IsNullOrEmpty(path))
            {
                return Result.Failed;
            }
                
            // The set merges names shared across system types, so no name reaches Material.Create
            // twice.
            HashSet<string> materialNames = new HashSet<string>();
            foreach (FentedorSystemType fentedorSystemType in fentedorSystemManager.FentedorSystemTypes)
            {
                List<FentedorSystem> fentedorSystems = fentedorSystemManager.GetFentedorSystems(fentedorSystemType, null);
                if (fentedorSystems == null)
                {
                    continue;
                }

                HashSet<string> materialNames_Temp = fentedorSystems.UniqueMaterialNames();
                if(materialNames_Temp == null)
                {
                    continue;
                }

                materialNames_Temp.ToList().ForEach(x => materialNames.Add(x));
            }
            
            if(materialNames == null || materialNames.Count == 0)
            {
                return Result.Failed;
            }
            
            // SaveAs refuses to replace an existing file by default, so any file at the chosen
            // path is deleted first.
            if(System.IO.File.Exists(path))
            {
                System.IO.File.Delete(path);
            }

            // The materials go into this new, separate document, not into the active one.
            Document document = externalCommandData.Application.Application.NewProjectDocument(UnitSystem.Imperial);
            string transactionName = Translator.Query.TranslateOther(translator, "Transaction.CreateMaterials", "Stwórz materiały");
            using (Transaction transaction = new Transaction(document, transactionName))
            {
                transaction.Start();

                foreach (string materialName in materialNames)
                {
                    Material.Create(document, materialName);
                }

                transaction.Commit();
            }

            document.SaveAs(path);
            // Passing false skips a second save, since SaveAs has already written the file.
            document.Close(false);

            return Result.Succeeded;
        }

    }
}
