/*
 * Splits a straight duct into fixed-length segments and switches on the suspensions of the
 * resulting fittings. Split chains three actions on the duct manager. Duct selection takes the
 * first duct, surface selection takes its top face and returns the updated instances, and the
 * split action cuts at 1.2 m. With the 3 m duct this gives segments of 1.2, 1.2 and 0.6 m that are
 * joined by connectors. The suspension test splits first so that fittings exist, then lets the
 * picker take them all.
 */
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
    /// Runs Split Ducts and Ducts Suspension through the add-in's ExternalEventHandler on a
    /// stand-in model of two straight 3 m smoke-extraction ducts; picks take the first duct, its
    /// top face, or every fitting.
    /// </summary>
    public class SplitDuctsTests : ExternalEventHandlerTests
    {
        public SplitDuctsTests() : base("Ducts.json")
        {
            // Taking only the first candidate limits each pick to one of the two ducts, or to one
            // face.
            Selection.Picker = (prompt, references, multiple) => references.Take(1).ToList();
        }

        private ObneroDuctManager ObneroDuctManager => ObneroSystemManager.ObneroDuctManager;

        private List<FamilyInstance> Split()
        {
            List<ObneroDuctInstance> obneroDuctInstances = Run(new SelectDuctsAction(ObneroDuctManager)).ObneroDuctInstances;

            // The duct's top face.
            Selection.Picker = (prompt, references, multiple) => references.Where(x => ((PlanarFace)Document.GetElement(x).GetGeometryObjectFromReference(x)).FaceNormal.Z > 0.5).ToList();
            // The returned list replaces the earlier one, and the split uses it.
            obneroDuctInstances = Run(new SelectDuctSurfaceAction(ObneroDuctManager, obneroDuctInstances)).ObneroDuctInstances;
            // 1.2 is the segment length in metres.
            Assert.Equal(UserActionResult.Succedded, Run(new SplitDuctsAction(ObneroDuctManager, obneroDuctInstances, 1.2, true)).UserActionResult);

            // All family instances in the document, in the collector's order; the assertions below
            // rely on that order running along the duct.
            return new FilteredElementCollector(Document).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().ToList();
        }

        private static int Integer(FamilyInstance familyInstance, string name)
        {
            // Yes/no parameters read as 1 or 0.
            return familyInstance.LookupParameter(name).AsInteger();
        }

        [Fact]
        public void SplitDucts_OneDuct_ReplacesItWithConnectedSegments()
        {
            List<FamilyInstance> familyInstances = Split();

            // After splitting, the element with id 3 no longer exists in the document.
            Assert.Null(Document.GetElement(new ElementId(3)));
            // 3 m cut every 1.2 m gives two full segments and a 0.6 m remainder.
            Assert.Equal(3, familyInstances.Count);
            Assert.All(familyInstances, x => Assert.Equal("Obnero_PROMADUCT®500 Kanał prosty oddymianie_czterościenny_poziomy", x.Symbol.Family.Name));
            Assert.Equal(new double[] { 1200, 1200, 600 }, familyInstances.ConvertAll(x => Math.Round(UnitUtils.ConvertFromInternalUnits(x.LookupParameter(ParameterName.DuctLength).AsDouble(), UnitTypeId.Millimeters))));
            Assert.All(familyInstances, x => Assert.Equal(500, Math.Round(UnitUtils.ConvertFromInternalUnits(x.LookupParameter(ParameterName.DuctWidth).AsDouble(), UnitTypeId.Millimeters))));
            // The end band is set on the two segments that meet a following one, and not on the
            // last.
            Assert.Equal(new int[] { 1, 1, 0 }, familyInstances.ConvertAll(x => Integer(x, ParameterName.DuctEndBand)));

            // Together they fill the duct's place: 3 m along X, 500 mm wide (Y), 400 mm high (Z).
            BoundingBoxXYZ boundingBoxXYZ = familyInstances[0].get_BoundingBox(null);
            // 1.64041994750656 ft is 500 mm and 1.31233595800525 ft is 400 mm, halved about the
            // duct axis at Z = 10 ft; the first segment starts at X = 0.
            Assert.True(boundingBoxXYZ.Min.IsAlmostEqualTo(new XYZ(0, -1.64041994750656 / 2, 10 - 1.31233595800525 / 2)));
            // 9.84251968503937 ft is 3 m, the far end of the last segment.
            Assert.True(familyInstances[2].get_BoundingBox(null).Max.IsAlmostEqualTo(new XYZ(9.84251968503937, 1.64041994750656 / 2, 10 + 1.31233595800525 / 2)));

            // Each segment's end meets the next one's start, and the two are connected.
            for (int i = 0; i < 2; i++)
            {
                // Connector 0 is taken as a segment's start and connector 1 as its end, in the
                // ConnectorSet's enumeration order.
                Connector connector = familyInstances[i].MEPModel.ConnectorManager.Connectors.ElementAt(1);
                Assert.True(connector.IsConnectedTo(familyInstances[i + 1].MEPModel.ConnectorManager.Connectors.ElementAt(0)));
                // The joints fall at 1.2 m and 2.4 m along X, on the axis at Y = 0 and Z = 10 ft.
                Assert.True(connector.Origin.IsAlmostEqualTo(new XYZ(UnitUtils.ConvertToInternalUnits(1.2 * (i + 1), UnitTypeId.Meters), 0, 10)));
            }
        }

        [Fact]
        public void DuctsSuspension_SelectedFittings_SwitchesTheirSuspensionsOn()
        {
            Split();
            // From here on the picker takes every candidate, so all fittings made by the split are
            // selected.
            Selection.Picker = (prompt, references, multiple) => references;

            List<ObneroSuspensionInstance> obneroSuspensionInstances = Run(new SelectSuspensionInstancesAction(ObneroDuctManager)).ObneroSuspensionInstances;
            // One suspension instance per segment.
            Assert.Equal(3, obneroSuspensionInstances.Count);
            Assert.Equal(UserActionResult.Succedded, Run(new ChangeSuspensionAction(ObneroDuctManager, obneroSuspensionInstances, true, true, true)).UserActionResult);

            List<FamilyInstance> familyInstances = new FilteredElementCollector(Document).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().ToList();
            // Every family instance in the document must now have both its start and end
            // suspension switched on.
            Assert.All(familyInstances, x => Assert.Equal(1, Integer(x, ParameterName.DuctStartSuspension)));
            Assert.All(familyInstances, x => Assert.Equal(1, Integer(x, ParameterName.DuctEndSuspension)));
        }
    }
}
