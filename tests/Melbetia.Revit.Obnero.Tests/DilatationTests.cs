using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using Melbetia.Core.Obnero;
using Melbetia.Windows.Obnero;
using Melbetia.Windows;
using System.Collections.Generic;
using System.Linq;
using System;
using Xunit;

namespace Melbetia.Revit.Obnero.Tests
{
    /// <summary>
    /// Runs the dilatation actions through the ExternalEventHandler on a stand-in model: walls 5 and
    /// 6 in line with a 30 mm gap, and floors 7 and 8 side by side with a 30 mm gap, 20 mm above
    /// wall 5. Picks take the elements whose ids the test names.
    /// </summary>
    public class DilatationTests : ExternalEventHandlerTests
    {
        public DilatationTests() : base("Dilatation.json")
        {
        }

        private SelectObneroDilatationInstanceAction Select(params long[] ids)
        {
            Selection.Picker = (prompt, references, multiple) => references.Where(x => ids.Contains(x.ElementId.Value)).ToList();
            return Run(new SelectObneroDilatationInstanceAction(ObneroDilatationType.Undefined));
        }

        /// <summary>
        /// Each kind of gap gets its family placed so that it fills the gap, sized in millimetres
        /// (thickness is the gap); the box is the placed family's, in feet.
        /// </summary>
        [Theory]
        [InlineData("Obnero_Dylatacja Sciana-Sciana", 5, 6, 30, new double[] { 10, -0.328, 0, 10.098, 0.328, 10 })]
        [InlineData("Obnero_Dylatacja Sciana-Strop", 5, 7, 20, new double[] { 0, -0.328, 10, 10, 0.328, 10.066 })]
        [InlineData("Obnero_Dylatacja Strop-Strop", 7, 8, 30, new double[] { 10, -2, 10.066, 10.098, 2, 10.722 })]
        public void Dilatation_PickedCompartments_PlacesFamilyFillingTheGap(string familyName, long id_1, long id_2, double thickness, double[] box)
        {
            SelectObneroDilatationInstanceAction selectObneroDilatationInstanceAction = Select(id_1, id_2);
            Assert.Equal(thickness, Math.Round(selectObneroDilatationInstanceAction.ObneroDilatationInstance.Thickness * 1000));

            ObneroDilatationSystem obneroDilatationSystem = ObneroSystemManager.ObneroDilatationManager.ObneroDilatationSystems.Find(x => x.FamilyName == familyName);
            Assert.Equal(obneroDilatationSystem.ObneroDilatationType, selectObneroDilatationInstanceAction.ObneroDilatationInstance.ObneroDilatationType);
            Assert.Equal(UserActionResult.Succedded, Run(new InsertObneroDilatationSystemAction(obneroDilatationSystem, selectObneroDilatationInstanceAction.ObneroDilatationInstance)).UserActionResult);

            FamilyInstance familyInstance = Assert.Single(new FilteredElementCollector(Document).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>());
            Assert.Equal(familyName, familyInstance.Symbol.Family.Name);
            Assert.Equal(thickness, Math.Round(UnitUtils.ConvertFromInternalUnits(familyInstance.LookupParameter(ParameterName.DilatationThickness).AsDouble(), UnitTypeId.Millimeters)));

            BoundingBoxXYZ boundingBoxXYZ = familyInstance.get_BoundingBox(null);
            Assert.Equal(box, new List<XYZ>() { boundingBoxXYZ.Min, boundingBoxXYZ.Max }.SelectMany(x => new double[] { x.X, x.Y, x.Z }).Select(x => Math.Round(x, 3) + 0));
        }

        [Fact]
        public void Dilatation_NothingPicked_ReportsCancelled()
        {
            Assert.Equal(UserActionResult.Cancelled, Select().UserActionResult);
        }
    }
}
