/*
 * Tests for the Fentedor system form and the manager's dimension control, checking which systems
 * are offered to the user. Each test builds a FentedorSystemManager with a Polish translator, then
 * reads or drives controls on a form. Controls are found by their Name, and the offered systems
 * are read back from the Tag of each grid row. Filter values, a section's shape or a chosen table
 * row each narrow the offered set to the expected unique names.
 */
using Melbetia.Core;
using Melbetia.Core.Fentedor;
using Melbetia.Windows.Controls;
using SAM.Geometry.Planar;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Melbetia.Windows.Fentedor.Tests
{
    public class FentedorSystemFormTests
    {
        private static Translator.Translator Translator()
        {
            // Translations are loaded from Resources/Translations beside the test assembly. The
            // language is set to Polish because the expected system names and the filter values
            // below are Polish text.
            Translator.Translator translator = Melbetia.Translator.Create.Translator(Path.Combine(Path.GetDirectoryName(typeof(FentedorSystemFormTests).Assembly.Location), "Resources", "Translations"));
            translator.Language = "Polish";
            return translator;
        }

        private static List<string> Names(FentedorSystemForm fentedorSystemForm)
        {
            // Find searches child controls recursively, and Single throws unless exactly one grid
            // has this name.
            DataGridView dataGridView = (DataGridView)fentedorSystemForm.Controls.Find("DataGridView_Systems", true).Single();
            // Each row's Tag holds its FentedorSystem. Sorting the names makes the assertions
            // independent of the grid's row order.
            return dataGridView.Rows.Cast<DataGridViewRow>().Select(x => ((FentedorSystem)x.Tag).UniqueName).OrderBy(x => x).ToList();
        }

        private static ComboBoxFilterControl ComboBoxFilterControl(Control control, string name)
        {
            return (ComboBoxFilterControl)control.Controls.Find(name, true).Single();
        }

        [Fact]
        public void ChosenFilterValuesNarrowTheOfferedSystems()
        {
            Translator.Translator translator = Translator();
            // A partition wall needs no section, so null is passed for the section argument.
            using (FentedorSystemForm fentedorSystemForm = new FentedorSystemForm(Core.Fentedor.Create.FentedorSystemManager(translator), FentedorSystemType.PartitionWall, null, translator))
            {
                Assert.Equal(new[] { "SD-01 Ściana 100/600", "SD-02 Ściana 125/600", "SD-03 Ściana 150/600" }, Names(fentedorSystemForm));

                // The filter control is looked up by the header name. Setting its Value to "60" is
                // enough to refilter the grid, and this drops SD-01.
                ComboBoxFilterControl(fentedorSystemForm, FentedorSpecification.HeaderName.FirePerformance).Value = "60";
                Assert.Equal(new[] { "SD-02 Ściana 125/600", "SD-03 Ściana 150/600" }, Names(fentedorSystemForm));

                // A second filter combines with the first, so only a system meeting both
                // conditions stays listed.
                ComboBoxFilterControl(fentedorSystemForm, FentedorSpecification.ParameterName.InsulationMaterial).Value = "Wełna mineralna";
                Assert.Equal(new[] { "SD-02 Ściana 125/600" }, Names(fentedorSystemForm));
                // Once the filters leave a single row, the form's FentedorSystem property returns
                // that system.
                Assert.Equal("SD-02 Ściana 125/600", fentedorSystemForm.FentedorSystem.UniqueName);
            }
        }

        [Fact]
        public void SectionOffersTheCasingsOfItsProfile()
        {
            Translator.Translator translator = Translator();
            // A 0.2 x 0.2 square outline, with no second argument, is enough for the form to read
            // a square profile from the section.
            MelbetiaSection2D melbetiaSection2D = new MelbetiaSection2D(new Polygon2D(new List<Point2D>() { new Point2D(0, 0), new Point2D(0.2, 0), new Point2D(0.2, 0.2), new Point2D(0, 0.2) }), null);
            using (FentedorSystemForm fentedorSystemForm = new FentedorSystemForm(Core.Fentedor.Create.FentedorSystemManager(translator), FentedorSystemType.SteelConstructionCasing, melbetiaSection2D, translator))
            {
                // The form adds a support-type control to the filter panel on its own, set from
                // the section's shape.
                Assert.Equal(FentedorSteelSupportType.Square, fentedorSystemForm.Controls.Find("FlowLayoutPanel_Filters", true).Single().Controls.OfType<FentedorSteelSupportTypeControl>().Single().FentedorSteelSupportType);
                Assert.Equal(new[] { "OS-01 RHS 200x200 R60" }, Names(fentedorSystemForm));
            }
        }

        [Fact]
        public void DimensionControlGivesTheDimensionsOfTheSelectedStandardProfile()
        {
            Translator.Translator translator = Translator();
            FentedorSystemManager fentedorSystemManager = Core.Fentedor.Create.FentedorSystemManager(translator);
            // DimensionControl returns a base type, so the result is cast to reach the
            // grid-specific members.
            DataViewGridDimensionControl dataViewGridDimensionControl = (DataViewGridDimensionControl)fentedorSystemManager.DimensionControl(FentedorSteelSupportType.HEA, FentedorDimensionsType.Standard, translator);

            // Single requires the standard HEA dimension table to hold exactly one row. Choosing
            // it fills in the dimension properties.
            dataViewGridDimensionControl.DataRow = dataViewGridDimensionControl.FentedorSteelConstructionCasingDimensions.DataTable.Select().Single();

            Assert.Equal(new double?[] { 190, 200, 53.8 }, new[] { dataViewGridDimensionControl.Dimension_1, dataViewGridDimensionControl.Dimension_2, dataViewGridDimensionControl.SectionArea });
            // The control's FentedorFilter limits the manager query to the casing that matches the
            // chosen HEA 200 row.
            Assert.Equal(new[] { "OS-06 HEA 200 R120" }, fentedorSystemManager.GetFentedorSystems(FentedorSystemType.SteelConstructionCasing, new[] { dataViewGridDimensionControl.FentedorFilter() }).Select(x => x.UniqueName));
        }
    }
}
