/*
 * Tests for the Revit query extensions that turn model elements into geometry and values in metres
 * and millimetres. Model is written to a temporary .rvt file and opened through
 * Application.OpenDocumentFile. Each test looks up an element by its Id and checks one extension
 * result. The expected values are the model's feet converted at 0.3048 m per foot.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Melbetia.Core;
using SAM.Geometry.Spatial;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Melbetia.Revit.Tests
{
    public class QueryTests
    {
        /// <summary>
        /// A model in the Revit stand-in's format (feet): a level; an I-section steel column 10 ft high at (10, 5);
        /// a 0.5 x 1 ft beam along X at 10 ft crossing a 1 ft thick wall at x = 10; a pipe with 50 mm insulation.
        /// </summary>
        private const string Model = @"{ ""Elements"": [
{ ""Class"": ""Level"", ""Id"": 1, ""Name"": ""Level 0"", ""Elevation"": 0 },
{ ""Class"": ""Family"", ""Id"": 2, ""Name"": ""IPE"", ""Category"": ""OST_StructuralColumns"",
  ""Profile"": [[[-0.25, -0.3], [0.25, -0.3], [0.25, -0.25], [0.015, -0.25], [0.015, 0.25], [0.25, 0.25], [0.25, 0.3], [-0.25, 0.3], [-0.25, 0.25], [-0.015, 0.25], [-0.015, -0.25], [-0.25, -0.25]]] },
{ ""Class"": ""FamilySymbol"", ""Id"": 3, ""FamilyId"": 2, ""Name"": ""IPE 180"", ""Active"": true },
{ ""Class"": ""FamilyInstance"", ""Id"": 4, ""TypeId"": 3, ""Point"": [10, 5, 0], ""LevelId"": 1, ""StructuralType"": ""Column"", ""Parameters"": [
  { ""Name"": ""Base Level"", ""BuiltIn"": ""FAMILY_BASE_LEVEL_PARAM"", ""StorageType"": ""ElementId"", ""Value"": 1 },
  { ""Name"": ""Base Offset"", ""BuiltIn"": ""FAMILY_BASE_LEVEL_OFFSET_PARAM"", ""StorageType"": ""Double"", ""Value"": 0 },
  { ""Name"": ""Top Level"", ""BuiltIn"": ""FAMILY_TOP_LEVEL_PARAM"", ""StorageType"": ""ElementId"", ""Value"": 1 },
  { ""Name"": ""Top Offset"", ""BuiltIn"": ""FAMILY_TOP_LEVEL_OFFSET_PARAM"", ""StorageType"": ""Double"", ""Value"": 10 } ] },
{ ""Class"": ""Family"", ""Id"": 5, ""Name"": ""Beam"", ""Category"": ""OST_StructuralFraming"", ""Profile"": [[[-0.25, -0.5], [0.25, -0.5], [0.25, 0.5], [-0.25, 0.5]]] },
{ ""Class"": ""FamilySymbol"", ""Id"": 6, ""FamilyId"": 5, ""Name"": ""500x1000"", ""Active"": true },
{ ""Class"": ""FamilyInstance"", ""Id"": 7, ""TypeId"": 6, ""Curve"": [[0, 20, 10], [20, 20, 10]], ""LevelId"": 1, ""StructuralType"": ""Beam"" },
{ ""Class"": ""WallType"", ""Id"": 8, ""Name"": ""Wall 300"", ""FamilyName"": ""Basic Wall"", ""Category"": ""OST_Walls"" },
{ ""Class"": ""Wall"", ""Id"": 9, ""TypeId"": 8, ""Category"": ""OST_Walls"", ""Curve"": [[10, 15, 0], [10, 25, 0]], ""Profile"": [[[-0.5, 0], [0.5, 0], [0.5, 20], [-0.5, 20]]] },
{ ""Class"": ""Pipe"", ""Id"": 10, ""Category"": ""OST_PipeCurves"", ""Curve"": [[0, 40, 5], [10, 40, 5]], ""Parameters"": [ { ""Name"": ""Outside Diameter"", ""BuiltIn"": ""RBS_PIPE_OUTER_DIAMETER"", ""StorageType"": ""Double"", ""Value"": 0.5 } ] },
{ ""Class"": ""PipeInsulation"", ""Id"": 11, ""Category"": ""OST_PipeInsulations"", ""HostElementId"": 10, ""Thickness"": 0.16404199475065617 }
] }";

        /// <summary>
        /// Each call overwrites the same temporary file and opens a new document from it.
        /// </summary>
        private static Document Document()
        {
            string path = Path.Combine(Path.GetTempPath(), "MelbetiaRevit.Tests.rvt");
            File.WriteAllText(path, Model);
            return new Autodesk.Revit.ApplicationServices.Application().OpenDocumentFile(path);
        }

        [Fact]
        public void MelbetiaExtrusionOfASteelColumnGivesItsSectionAndAxis()
        {
            MelbetiaExtrusion melbetiaExtrusion = ((FamilyInstance)Document().GetElement(new ElementId(4))).MelbetiaExtrusion();

            // The I-section's area is two 0.5 x 0.05 ft flanges plus a 0.03 x 0.5 ft web: 0.025 +
            // 0.025 + 0.015 = 0.065 ft². This is converted to square metres.
            Assert.Equal(0.065 * 0.3048 * 0.3048, melbetiaExtrusion.GetArea(), 6);
            Segment3D segment3D = melbetiaExtrusion.GetSegment3D();
            // The column starts on Level 0 with zero base offset and ends on the same level with a
            // 10 ft top offset. That gives a 10 ft axis, or 3.048 m.
            Assert.Equal(3.048, segment3D.GetLength(), 6);
            // The midpoint is at 5 ft height, which is 1.524 m. Its X is the column's 10 ft
            // placement, which is 3.048 m.
            Assert.Equal(1.524, segment3D.Mid().Z, 6);
            Assert.Equal(3.048, segment3D.Mid().X, 6);
        }

        [Fact]
        public void IntersectionSegment3DsSplitsABeamAxisWhereItCrossesAWall()
        {
            List<Segment3D> segment3Ds = ((FamilyInstance)Document().GetElement(new ElementId(7))).IntersectionSegment3Ds();

            // The beam runs from x = 0 to x = 20 ft. The wall at x = 10 ft is 1 ft thick, so it
            // covers x = 9.5 to 10.5. This leaves two pieces outside the wall.
            Assert.Equal(2, segment3Ds.Count);
            // Each piece is 9.5 ft, or 2.8956 m. Lengths are rounded to 6 decimals before the
            // array comparison.
            Assert.Equal(new double[] { 9.5 * 0.3048, 9.5 * 0.3048 }, segment3Ds.Select(x => System.Math.Round(x.GetLength(), 6)).ToArray());
        }

        [Fact]
        public void InsulationThicknessOfAnInsulatedPipeIsInMillimetres()
        {
            // The insulation thickness 0.16404199475065617 ft times 304.8 mm per foot gives 50 mm.
            Assert.Equal(50, ((Pipe)Document().GetElement(new ElementId(10))).InsulationThickness(), 6);
        }
    }
}
