/*
 * Runs the two add-ins' materials-quantities commands on a test model or an empty project, fills
 * in their save dialog from an idle handler and compares the rows of the saved workbook with the
 * expected table.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ClosedXML.Excel;
using Melbetia.Revit.Fentedor;
using Melbetia.Revit.Obnero;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Melbetia.MaterialsQuantities.Tests
{
    public class MaterialsQuantitiesTests
    {
        /// <summary>
        /// Runs both add-ins' startup once before any test, each on its own controlled application.
        /// </summary>
        static MaterialsQuantitiesTests()
        {
            new Revit.Obnero.ExternalApplication().OnStartup(new UIControlledApplication(new Autodesk.Revit.ApplicationServices.Application()));
            new Revit.Fentedor.ExternalApplication().OnStartup(new UIControlledApplication(new Autodesk.Revit.ApplicationServices.Application()));
        }

        /// <summary>
        /// Runs the command on the model (or an empty document), answers its save dialog with a new
        /// path and returns the rows of the saved workbook, cells joined by "|".
        /// </summary>
        private static List<string> Run(IExternalCommand externalCommand, string modelName)
        {
            UIApplication uIApplication = new UIApplication(new Autodesk.Revit.ApplicationServices.Application());
            if (modelName == null)
            {
                // Without a model name an empty metric project becomes the active document.
                uIApplication.ActiveUIDocument = new UIDocument(uIApplication.Application.NewProjectDocument(UnitSystem.Metric));
            }
            else
            {
                uIApplication.OpenAndActivateDocument(Path.Combine(Path.GetDirectoryName(typeof(MaterialsQuantitiesTests).Assembly.Location), modelName));
            }

            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            // Declared before it is assigned so the lambda can unsubscribe itself.
            EventHandler eventHandler = null;
            eventHandler = (sender, e) =>
            {
                // The save dialog is recognised only by a button captioned "Save"; until it is
                // open the handler returns and waits for the next idle event.
                Form form = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Controls.OfType<Button>().Any(y => y.Text == "Save"));
                if (form == null)
                {
                    return;
                }

                // Unsubscribing first makes the dialog get filled and confirmed only once.
                System.Windows.Forms.Application.Idle -= eventHandler;
                // Takes the first control of exact type ComboBox, not a subclass, whose text is
                // empty, and types the new path there.
                form.Controls.OfType<ComboBox>().First(x => x.GetType() == typeof(ComboBox) && x.Text == string.Empty).Text = path;
                form.Controls.OfType<Button>().First(x => x.Text == "Save").PerformClick();
            };
            // Hooked before Execute, since the dialog opens while the command runs.
            System.Windows.Forms.Application.Idle += eventHandler;

            string message = null;
            Assert.Equal(Result.Succeeded, externalCommand.Execute(new ExternalCommandData(uIApplication), ref message, new ElementSet()));

            using (XLWorkbook xLWorkbook = new XLWorkbook(path))
            {
                return xLWorkbook.Worksheet(1).RangeUsed().Rows().Select(x => string.Join("|", x.Cells().Select(y => y.Value.ToString()))).ToList();
            }
        }

        [Fact]
        public void ObneroMaterialsQuantitiesSavesTheFireStoppingQuantities()
        {
            Assert.Equal(new[] { "Category|Name|Quantity|Unit", "Kołnierz 110|Kołnierz 110|3|L", "Kołnierz 110|Ø110|2|szt" }, Run(new ObneroMaterialsQuantities(), "Model.rvt"));
        }

        [Fact]
        public void FentedorMaterialsQuantitiesSavesTheSystemAreasAndTheirMaterials()
        {
            // The material rows equal SD-01's 30 m2 at the rates in the manager tests: 30 × 2 = 60
            // and 30 × 30 = 900.
            Assert.Equal(new[] { "Kategoria|Nazwa|Ilość|Jednostka", "System|OD-01 Belka 30|3|m2", "System|SD-01 Ściana 100/600|30|m2", "Materiał|Płyta GKF 12.5|60|m2", "Materiał|Profil CW50|60|mb", "Materiał|Wkręty|900|szt" }, Run(new FentedorMaterialsQuantities(), "Model.rvt"));
        }

        [Fact]
        public void FentedorMaterialsQuantitiesSavesOnlyTheHeaderForADocumentWithoutSystems()
        {
            Assert.Equal(new[] { "Kategoria|Nazwa|Ilość|Jednostka" }, Run(new FentedorMaterialsQuantities(), null));
        }
    }
}
