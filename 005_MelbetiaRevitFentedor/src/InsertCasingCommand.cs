/*
 * Execute runs in a fixed order: two picks, the modal form, then one transaction. A cancel at any
 * prompt or in the form ends with Cancelled, and the document is unchanged. Derived commands only
 * choose the FentedorSystemType the form offers systems for.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Melbetia.Core;
using Melbetia.Core.Fentedor;
using Melbetia.Windows.Fentedor;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Melbetia.Revit.Fentedor
{
    /// <summary>
    /// Casing of a column or beam: the user picks the element and the faces that need no
    /// protection, chooses a system for its section in the Fentedor system form, and the casing
    /// instances are placed.
    /// </summary>
    public abstract class InsertCasingCommand : IExternalCommand
    {
        /// <summary>
        /// The system type the form lists; each concrete casing command returns its own.
        /// </summary>
        protected abstract FentedorSystemType FentedorSystemType { get; }

        public Result Execute(ExternalCommandData externalCommandData, ref string message, ElementSet elements)
        {
            UIDocument uIDocument = externalCommandData.Application.ActiveUIDocument;
            Document document = uIDocument?.Document;
            FentedorRevitManager fentedorRevitManager = ExternalApplication.FentedorRevitManager;
            if (document == null || fentedorRevitManager == null)
            {
                return Result.Failed;
            }

            Translator.Translator translator = fentedorRevitManager.Translator;

            FamilyInstance familyInstance = null;
            IList<Reference> references = null;
            try
            {
                // PickObject throws OperationCanceledException when the user cancels, which is
                // caught below as Cancelled.
                Reference reference = uIDocument.Selection.PickObject(ObjectType.Element, Translator.Query.TranslateOther(translator, "Prompt.PickConstruction", "Wybierz słup lub belkę"));
                familyInstance = document.GetElement(reference) as FamilyInstance;
                // Undefined marks an element that, per the message, is neither a column nor a
                // beam; the command then fails before any face is picked.
                if (familyInstance.FentedorWoodCasingType() == Core.Fentedor.FentedorWoodCasingType.Undefined)
                {
                    message = Translator.Query.TranslateOther(translator, "Message.NoConstruction", "Wybrany element nie jest słupem ani belką.");
                    return Result.Failed;
                }

                // The face filter is built from the picked element's id, and the picked face
                // references are later handed to InsertCasing.
                references = uIDocument.Selection.PickObjects(ObjectType.Face, new FentedorElementFilter(document, familyInstance.Id), Translator.Query.TranslateOther(translator, "Prompt.PickUnprotectedFaces", "Wybierz ściany, które nie wymagają zabezpieczenia"));
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return Result.Cancelled;
            }

            // The extrusion's section, if any, is what the form receives; a null extrusion passes
            // a null section.
            MelbetiaExtrusion melbetiaExtrusion = familyInstance.MelbetiaExtrusion();

            FentedorSystem fentedorSystem = null;
            using (FentedorSystemForm fentedorSystemForm = new FentedorSystemForm(fentedorRevitManager.FentedorSystemManager, FentedorSystemType, melbetiaExtrusion?.MelbetiaSection2D, translator))
            {
                if (fentedorSystemForm.ShowDialog(ExternalApplication.WindowHandle) != DialogResult.OK)
                {
                    return Result.Cancelled;
                }

                fentedorSystem = fentedorSystemForm.FentedorSystem;
            }

            // The form can close with OK and still give no system, which counts as a cancel.
            if (fentedorSystem == null)
            {
                return Result.Cancelled;
            }

            using (Transaction transaction = new Transaction(document, Translator.Query.TranslateOther(translator, "Transaction.InsertCasing", "Wstaw obudowę")))
            {
                transaction.Start();

                // Bindings are updated inside the same transaction as the insert, so a rollback
                // also undoes them.
                document.UpdateElementBindings(fentedorRevitManager.MelbetiaParameterManager);

                List<FamilyInstance> familyInstances = familyInstance.InsertCasing(fentedorSystem, references, translator);
                // A null list and an empty list both mean nothing was placed; the rollback then
                // drops the binding changes as well.
                if (familyInstances == null || familyInstances.Count == 0)
                {
                    message = Translator.Query.TranslateOther(translator, "Message.CasingNotInserted", "Nie udało się wstawić obudowy.");
                    transaction.RollBack();
                    return Result.Failed;
                }

                transaction.Commit();
            }

            return Result.Succeeded;
        }
    }
}
