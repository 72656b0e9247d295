/*
 * Opens the Fentedor system form and, when a system is chosen, creates its Revit element type
 * inside one transaction after updating the parameter bindings. Cancelling the form, or closing it
 * with no system, leaves the document untouched.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Melbetia.Core.Fentedor;
using Melbetia.Windows.Fentedor;
using System.Windows.Forms;

namespace Melbetia.Revit.Fentedor
{
    /// <summary>
    /// Makes the Revit type (wall, floor, ceiling or roof type, or profile family symbol) of the
    /// system chosen in the Fentedor system form.
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class InsertFentedorSystem : IExternalCommand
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

            FentedorSystem fentedorSystem = null;
            // PartitionWall is passed as the type and null as the section, since no element is
            // picked before the form opens.
            using (FentedorSystemForm fentedorSystemForm = new FentedorSystemForm(fentedorRevitManager.FentedorSystemManager, FentedorSystemType.PartitionWall, null, translator))
            {
                if (fentedorSystemForm.ShowDialog(ExternalApplication.WindowHandle) != DialogResult.OK)
                {
                    return Result.Cancelled;
                }

                fentedorSystem = fentedorSystemForm.FentedorSystem;
            }

            // The form may close with OK and still give no system; that is treated as a cancel.
            if (fentedorSystem == null)
            {
                return Result.Cancelled;
            }

            using (Transaction transaction = new Transaction(document, Translator.Query.TranslateOther(translator, "Transaction.InsertFentedorSystem", "Wstaw System Fentedor")))
            {
                transaction.Start();

                // Bindings are updated inside the transaction, so the rollback below undoes them
                // too.
                document.UpdateElementBindings(fentedorRevitManager.MelbetiaParameterManager);

                ElementType elementType = fentedorSystem.ToRevit_ElementType(document, translator);
                // A null type means, per the message, that no type was there to copy; the
                // transaction is rolled back and Failed returned.
                if (elementType == null)
                {
                    message = Translator.Query.TranslateOther(translator, "Message.NoTemplateType", "Brak typu, który można skopiować.");
                    transaction.RollBack();
                    return Result.Failed;
                }

                transaction.Commit();
            }

            return Result.Succeeded;
        }
    }
}
