/*
 * Runs the compartmentation and equipment actions the way the add-in does. Each action goes
 * through the base class's Run, which executes it at once and hands back the same object, so its
 * outputs can be read straight off it. The column test chains three steps that share one list.
 * Casing selection fills the list, surface selection gets it with the picked wall face, and both
 * compartmentation instances then get that same list before insertion. Selection.Picker is
 * replaced before each pick, because every Run uses whichever picker was set last.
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
    /// Compartmentation through the ExternalEventHandler on a stand-in model with a concrete column 50 mm off a wall:
    /// the chosen systems' types come from the library file, casings go round the picked column, open to the picked
    /// wall face, and equipment window types are copied under their fire rating.
    /// </summary>
    public class CompartmentationTests : ExternalEventHandlerTests
    {
        public CompartmentationTests() : base("Structure.json")
        {
        }

        [Fact]
        public void Compartmentation_PickedColumnAndWallFace_LoadsTypesAndCasesColumnOpenToTheWall()
        {
            // The picker gets the candidate references and returns the ones taken, here only
            // elements whose name is the column type "300x300".
            Selection.Picker = (prompt, references, multiple) => references.Where(x => Document.GetElement(x).Name == "300x300").ToList();
            List<ObneroCasingInstance> obneroCasingInstances = Run(new SelectCasingAction(ObneroSystemManager.ObneroCasingManager)).ObneroCasingInstances;

            // Only wall references are cast to PlanarFace; a normal Y above 0.99 keeps the one
            // face pointing along +Y, within about 8° of it.
            Selection.Picker = (prompt, references, multiple) => references.Where(x => Document.GetElement(x) is Wall && ((PlanarFace)Document.GetElement(x).GetGeometryObjectFromReference(x)).FaceNormal.Y > 0.99).ToList();
            // Its return value is not kept; the later insertion uses the casing instances passed
            // in here.
            Run(new SelectCasingSurfaceAction(ObneroSystemManager.ObneroCasingManager, obneroCasingInstances));

            InsertObneroCompartmentationInstancesAction insertObneroCompartmentationInstancesAction = new InsertObneroCompartmentationInstancesAction();
            // One wall system and one column system, looked up by Id, each of which must exist in
            // the library file or Find returns null.
            foreach (string name in new string[] { "Ściana PROMATECT®-100X REI60", "Słup PROMATECT®-H R60 3 strony" })
            {
                ObneroCompartmentationInstance obneroCompartmentationInstance = ObneroSystemManager.GetObneroSystems<ObneroCompartmentationSystem>(ObneroSystemType.Compartmentation).Find(x => x.Id == name).GetObneroCompartmentationInstances()[0];
                // Both instances share the one casing list, so the column casing is built from the
                // column and face picked above.
                obneroCompartmentationInstance.ObneroCasingInstances = obneroCasingInstances;
                insertObneroCompartmentationInstancesAction.Add(obneroCompartmentationInstance);
            }

            Assert.Equal(UserActionResult.Succedded, Run(insertObneroCompartmentationInstancesAction).UserActionResult);

            // The wall type is copied into the project under the system Id with the "Obnero_"
            // prefix.
            Assert.Contains(new FilteredElementCollector(Document).OfClass(typeof(WallType)).ToElements(), x => x.Name == "Obnero_Ściana PROMATECT®-100X REI60");
            FamilyInstance column = new FilteredElementCollector(Document).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().First(x => x.Name == "300x300");
            // Assert.Single with a predicate fails unless exactly one family instance has the
            // casing family, so the column system placed a single casing.
            FamilyInstance casing = Assert.Single(new FilteredElementCollector(Document).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>(), x => x.Symbol.FamilyName == "Obnero_Słup PROMATECT®-H");
            // The type name is the system Id followed by the column's width and height in
            // millimetres, 300 and 300.
            Assert.Equal("Słup PROMATECT®-H R60 3 strony_W300_H300", casing.Symbol.Name);

            // The open side stretched over the gap to the wall face (y = 0.1 m); the boards round the other three.
            Assert.Equal(50, Math.Round(UnitUtils.ConvertFromInternalUnits(casing.LookupParameter("Offset_3").AsDouble(), UnitTypeId.Millimeters)));
            // Compared to 6 decimal places in metres.
            Assert.Equal(0.1, UnitUtils.ConvertFromInternalUnits(casing.get_BoundingBox(null).Min.Y, UnitTypeId.Meters), 6);
            Assert.True(casing.get_BoundingBox(null).Max.Y > column.get_BoundingBox(null).Max.Y);
            // The collector holds only the casing, so an empty result means its solid does not
            // intersect the column's.
            Assert.Empty(new FilteredElementCollector(Document, new List<ElementId>() { casing.Id }).WherePasses(new ElementIntersectsElementFilter(column)).ToElementIds());
        }

        [Fact]
        public void Equipment_CopiesWindowTypesNamedWithTheirFireRating()
        {
            // The R90 rating passed in is what decides the fire rating in the copied type's name.
            ObneroCompartmentationEquipment obneroCompartmentationEquipment = new ObneroCompartmentationEquipment(ObneroCompartmentationType.Rectangle, "Rewizyjna klapa Obnero® typ SP", ObneroFirePerformance.R90);

            Assert.Equal(UserActionResult.Succedded, Run(new InsertObneroCompartmentationEquipmentAction(obneroCompartmentationEquipment)).UserActionResult);

            // Only one window-category type may exist afterwards, so the action copies a single
            // type.
            FamilySymbol familySymbol = Assert.Single(new FilteredElementCollector(Document).OfCategory(BuiltInCategory.OST_Windows).OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>());
            Assert.Equal("Rewizyjna klapa Obnero® typ SP", familySymbol.FamilyName);
            Assert.Equal("600x600 EI90", familySymbol.Name);
        }
    }
}
