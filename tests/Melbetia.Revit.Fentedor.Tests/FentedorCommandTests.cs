/*
 * Drives the Fentedor commands on a test model: the ribbon the add-in builds at startup, then each
 * insert command with its element and face picks and its system form answered by hooks, checking
 * the types and instances left in the document.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Melbetia.Core.Fentedor;
using Melbetia.Revit.Fentedor;
using Melbetia.Windows.Fentedor;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Melbetia.Revit.Fentedor.Tests
{
    public class FentedorCommandTests
    {
        /// <summary>
        /// One controlled application for the class; the static constructor runs the add-in's
        /// startup on it once, and the ribbon test reads its panels.
        /// </summary>
        private static readonly UIControlledApplication uIControlledApplication = new UIControlledApplication(new Autodesk.Revit.ApplicationServices.Application());

        static FentedorCommandTests()
        {
            new ExternalApplication().OnStartup(uIControlledApplication);
        }

        /// <summary>
        /// Runs the command on a fresh copy of the test model. Picks take the given element and then
        /// the faces with the given indices among those offered; the form keeps the named system.
        /// </summary>
        private static Document Run(IExternalCommand externalCommand, string systemName, long elementId = -1, params int[] faceIndices)
        {
            UIApplication uIApplication = new UIApplication(new Autodesk.Revit.ApplicationServices.Application());
            uIApplication.OpenAndActivateDocument(Path.Combine(Path.GetDirectoryName(typeof(FentedorCommandTests).Assembly.Location), "Model.rvt"));

            // The picker is a static hook, so each run replaces the previous test's; a multiple
            // pick returns the offered references at the given indices, a single pick those whose
            // element id equals elementId.
            Autodesk.Revit.UI.Selection.Selection.Picker = (prompt, references, multiple) => multiple ? faceIndices.Select(x => references[x]).ToList() : references.Where(x => x.ElementId.Value == elementId).ToList();

            EventHandler eventHandler = null;
            eventHandler = (sender, e) =>
            {
                // Waits for the system form; the handler then removes itself so it acts once.
                FentedorSystemForm fentedorSystemForm = System.Windows.Forms.Application.OpenForms.OfType<FentedorSystemForm>().FirstOrDefault();
                if (fentedorSystemForm == null)
                {
                    return;
                }

                System.Windows.Forms.Application.Idle -= eventHandler;
                DataGridView dataGridView = (DataGridView)fentedorSystemForm.Controls["DataGridView_Systems"];
                // Clearing first leaves no row selected when no system has the given name.
                dataGridView.ClearSelection();
                DataGridViewRow dataGridViewRow = dataGridView.Rows.Cast<DataGridViewRow>().FirstOrDefault(x => (x.Tag as FentedorSystem)?.Name == systemName);
                if (dataGridViewRow != null)
                {
                    dataGridViewRow.Selected = true;
                }

                // Setting DialogResult to OK closes the modal form as if confirmed.
                fentedorSystemForm.DialogResult = DialogResult.OK;
            };
            System.Windows.Forms.Application.Idle += eventHandler;

            string message = null;
            Assert.Equal(Result.Succeeded, externalCommand.Execute(new ExternalCommandData(uIApplication), ref message, new ElementSet()));
            return uIApplication.ActiveUIDocument.Document;
        }

        private static List<FamilyInstance> Casings(Document document, string familyName)
        {
            // All family instances whose type belongs to the named family.
            return new FilteredElementCollector(document).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().Where(x => x.Symbol.FamilyName == familyName).ToList();
        }

        [Fact]
        public void StartupBuildsThePanelOfTheCommands()
        {
            RibbonPanel ribbonPanel = Assert.Single(uIControlledApplication.GetRibbonPanels());
            Assert.Equal("Fentedor", ribbonPanel.Name);

            // Buttons are counted both directly on the panel and inside its pulldowns; four are
            // expected.
            List<PushButton> pushButtons = ribbonPanel.GetItems().OfType<PushButton>().Concat(ribbonPanel.GetItems().OfType<PulldownButton>().SelectMany(x => x.GetItems())).ToList();
            Assert.Equal(4, pushButtons.Count);
            // Each button's class name must resolve to a type in the add-in assembly that
            // implements IExternalCommand, so a renamed command fails here.
            Assert.All(pushButtons, x => Assert.True(typeof(IExternalCommand).IsAssignableFrom(typeof(ExternalApplication).Assembly.GetType(x.ClassName))));
        }

        [Fact]
        public void InsertFentedorSystemMakesTheWallTypeWithLayersAndParameters()
        {
            Document document = Run(new InsertFentedorSystem(), "SD-01 Ściana 100/600");

            WallType wallType = new FilteredElementCollector(document).OfClass(typeof(WallType)).Cast<WallType>().Single(x => x.Name == "SD-01 Ściana 100/600");
            // Three layers, as many as the manager test lists for SD-01.
            Assert.Equal(3, wallType.GetCompoundStructure().LayerCount);
            // The system type parameter holds the enum member name.
            Assert.Equal(nameof(FentedorSystemType.PartitionWall), wallType.LookupParameter(FentedorParameterName.SystemType).AsString());
        }

        [Fact]
        public void InsertSteelCasingCasesTheColumnAtItsSection()
        {
            Document document = Run(new InsertSteelCasing(), "OS-01 RHS 200x200 R60", 5);

            FamilyInstance familyInstance = Assert.Single(Casings(document, "Obudowy stalowych konstrukcji nośnych - Structural Columns"));
            // Width is read in internal units, converted to millimetres and compared to 3 decimal
            // places; 200 matches the 200x200 in the system name.
            Assert.Equal(200, UnitUtils.ConvertFromInternalUnits(familyInstance.Symbol.LookupParameter(MelbetiaParameterName.Width).AsDouble(), UnitTypeId.Millimeters), 3);
            Assert.Equal("OS-01 RHS 200x200 R60", familyInstance.Symbol.LookupParameter(FentedorParameterName.SystemName).AsString());
        }

        [Fact]
        public void InsertWoodCasingCasesTheBeamOnTheSidesLeftOpen()
        {
            // Element 8 is picked, then the face at index 2 of those offered.
            Document document = Run(new InsertWoodCasing(), "OD-01 Belka 30", 8, 2);

            FamilyInstance familyInstance = Assert.Single(Casings(document, "Obudowy konstrukcji drewnianych - Structural Framing"));
            // With that one face picked, the symbol is expected to record 3 fire sides.
            Assert.Equal(3, familyInstance.Symbol.LookupParameter(FentedorParameterName.FireSidesNumber).AsInteger());
        }
    }
}
