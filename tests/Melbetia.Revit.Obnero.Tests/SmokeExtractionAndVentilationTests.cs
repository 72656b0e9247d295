/*
 * Loads smoke extraction and ventilation duct types into a new, empty metric project. TypeNames
 * lists every element type as "Family: Type", and comparing these lists shows what a load added.
 * One theory expects exactly the single named duct type after each load. The other runs a second
 * load whose families are already present and expects Cancelled, a message and no new types.
 */
using Autodesk.Revit.DB;
using Melbetia.Core.Obnero;
using Melbetia.Windows.Obnero;
using Melbetia.Windows;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Melbetia.Revit.Obnero.Tests
{
    /// <summary>
    /// Runs the smoke extraction and ventilation load action through the ExternalEventHandler on
    /// an empty stand-in project, as the screen's tiles and product button send it.
    /// </summary>
    public class SmokeExtractionAndVentilationTests : ExternalEventHandlerTests
    {
        /// <summary>
        /// A null model name makes the base class create a new metric project instead of opening a
        /// file.
        /// </summary>
        public SmokeExtractionAndVentilationTests() : base(null)
        {
        }

        private List<string> TypeNames()
        {
            return new FilteredElementCollector(Document).WhereElementIsElementType().Cast<ElementType>().Select(x => x.FamilyName + ": " + x.Name).ToList();
        }

        public static IEnumerable<object[]> LoadActions()
        {
            // The product button of the smoke extraction duct, and the vertical type 1 tile of
            // the E600S duct.
            yield return new object[] { new LoadAction(ObneroSmokeExtractionAndVentilationCategory.SmokeExtraction, ObneroSmokeExtractionAndVentilationProduct.Promaduct500, ObneroDuctType.NonFireRated), "Rectangular Duct: PROMADUCT®500 Kanał oddymianie czterościenny" };
            // The longer constructor adds type, orientation and a null last argument to the
            // three-argument form.
            yield return new object[] { new LoadAction(ObneroSmokeExtractionAndVentilationCategory.SmokeExtraction, ObneroSmokeExtractionAndVentilationProduct.PromaductE600S, ObneroDuctType.FireRated, ObneroSmokeExtractionAndVentilationType.Type1, ObneroOrientation.Vertical, null), "Obnero_PROMADUCT®E600S Kanał prosty oddymianie_czterościenny_pionowy: Standard" };
        }

        [Theory]
        [MemberData(nameof(LoadActions))]
        public void Load_CopiesTheTypesTheScreenAsksForFromTheTemplate(LoadAction loadAction, string typeName)
        {
            Assert.Equal(UserActionResult.Succedded, Run(loadAction).UserActionResult);

            // Filtering on the text ignores the types every new project already has and requires
            // exactly one matching type.
            Assert.Equal(new string[] { typeName }, TypeNames().Where(x => x.Contains("PROMADUCT")));
        }

        [Fact]
        public void Load_TypesAlreadyInProject_ReportsCancelledAndCopiesNothing()
        {
            Run(new LoadAction(ObneroSmokeExtractionAndVentilationCategory.Ventilation, ObneroSmokeExtractionAndVentilationProduct.Promaduct500, ObneroDuctType.Type_I, ObneroSmokeExtractionAndVentilationType.Type2, ObneroOrientation.Horizontal, null));
            // The type count after the first load is the baseline.
            int count = TypeNames().Count;

            // Duct type and orientation differ from the first load, yet the action still reports
            // the chosen families as already present.
            LoadAction loadAction = Run(new LoadAction(ObneroSmokeExtractionAndVentilationCategory.Ventilation, ObneroSmokeExtractionAndVentilationProduct.Promaduct500, ObneroDuctType.Type_II, ObneroSmokeExtractionAndVentilationType.Type2, ObneroOrientation.Vertical, null));
            Assert.Equal(UserActionResult.Cancelled, loadAction.UserActionResult);
            Assert.Equal("Wybrane rodziny istnieją już w projekcie", loadAction.Message);
            // Cancelling copies nothing, so the type count is unchanged.
            Assert.Equal(count, TypeNames().Count);
        }
    }
}
