/*
 * Protects structural steel members with either a board casing or a paint system. Insert picks
 * members by type name and reads the single casing instance and its casing system. It then finds
 * the first protection system of the product that has a critical temperature of 500 and accepts
 * that member, builds an R60 instance and runs the insertion. For the column the board system
 * creates a sized casing family around it. For the beam the paint system creates no casing; it
 * writes type, thickness and section factor onto the beam and shows one modal message, which the
 * test closes as it appears.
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
    /// Structural protection through the ExternalEventHandler on a stand-in model of a wall, a floor, a free steel
    /// column HEA200 and a steel beam IPE300 under the floor: the picked member's section factor chooses the system,
    /// a board system puts a casing round it and a paint system writes its parameters onto it.
    /// </summary>
    public class StructuralProtectionTests : ExternalEventHandlerTests
    {
        public StructuralProtectionTests() : base("Structure.json")
        {
        }

        /// <summary>
        /// Picks the member of the type, then inserts the system of the product rated for its section factor at
        /// 500 °C.
        /// </summary>
        private ObneroStructuralProtectionInstance Insert(string typeName, ObneroStructuralProtectionProduct obneroStructuralProtectionProduct)
        {
            // Only elements whose name is the requested type are picked.
            Selection.Picker = (prompt, references, multiple) => references.Where(x => Document.GetElement(x).Name == typeName).ToList();
            // Exactly one member must be picked.
            ObneroCasingInstance obneroCasingInstance = Assert.Single(Run(new SelectCasingAction(ObneroSystemManager.ObneroCasingManager)).ObneroCasingInstances);

            // The casing system comes from the picked instance through the casing manager.
            ObneroCasingSystem obneroCasingSystem = obneroCasingInstance.ObneroCasingSystem(ObneroSystemManager.ObneroCasingManager);
            // Find returns the first system that matches product, temperature and IsValid, or null
            // when none does.
            ObneroStructuralProtectionSystem obneroStructuralProtectionSystem = ObneroSystemManager.GetObneroSystems<ObneroStructuralProtectionSystem>(ObneroSystemType.StructuralProtection).Find(x => x.ObneroStructuralProtectionProduct == obneroStructuralProtectionProduct && x.CriticalTempearature == 500 && x.IsValid(obneroCasingSystem, obneroCasingInstance));
            ObneroStructuralProtectionInstance result = new ObneroStructuralProtectionInstance(obneroStructuralProtectionSystem, obneroCasingSystem, obneroCasingInstance, ObneroFirePerformance.R60);

            InsertObneroStructuralProtectionInstancesAction insertObneroStructuralProtectionInstancesAction = new InsertObneroStructuralProtectionInstancesAction();
            insertObneroStructuralProtectionInstancesAction.Add(result);
            Assert.Equal(UserActionResult.Succedded, Run(insertObneroStructuralProtectionInstancesAction).UserActionResult);

            // The instance is returned so a test can read its section factor.
            return result;
        }

        private static double Millimetres(Element element, string name)
        {
            // Rounded to 0.1 mm, so paint thicknesses such as 1.5 survive.
            return Math.Round(UnitUtils.ConvertFromInternalUnits(element.LookupParameter(name).AsDouble(), UnitTypeId.Millimeters), 1);
        }

        [Fact]
        public void Board_PickedColumn_PlacesSizedCasingRoundIt()
        {
            ObneroStructuralProtectionInstance obneroStructuralProtectionInstance = Insert("HEA200", ObneroStructuralProtectionProduct.Promatect_XS);
            // The section factor computed for the HEA200 column.
            Assert.Equal(145, obneroStructuralProtectionInstance.GetSectionFactor());

            FamilyInstance column = new FilteredElementCollector(Document).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().First(x => x.Name == "HEA200");
            FamilyInstance casing = Assert.Single(new FilteredElementCollector(Document).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>(), x => x.Symbol.FamilyName == "Obnero_Slup_Obudowa konst stal");
            // The whole type name is compared, so any change in how it is built fails this line.
            Assert.Equal("PROMATECT® XS R60_4str_HE 200 A_W200_H190_T500_R60_GR12", casing.Symbol.Name);
            Assert.Equal(12, Millimetres(casing.Symbol, ParameterName.BoardThickness_1));
            // The R60 rating given in Insert is written to the type as REI60.
            Assert.Equal("REI60", casing.Symbol.LookupParameter(ParameterName.FireResistance).AsString());
            Assert.Equal(4, casing.Symbol.LookupParameter(ParameterName.FireProtectionSidesCount).AsInteger());

            // Round the column, not through it, over its height.
            Assert.Empty(new FilteredElementCollector(Document, new List<ElementId>() { casing.Id }).WherePasses(new ElementIntersectsElementFilter(column)).ToElementIds());
            BoundingBoxXYZ boundingBoxXYZ_Column = column.get_BoundingBox(null);
            BoundingBoxXYZ boundingBoxXYZ_Casing = casing.get_BoundingBox(null);
            // The casing reaches past the column on the -X side and the +Y side, so it wraps the
            // column.
            Assert.True(boundingBoxXYZ_Casing.Min.X < boundingBoxXYZ_Column.Min.X && boundingBoxXYZ_Casing.Max.Y > boundingBoxXYZ_Column.Max.Y);
            // The casing's top matches the column's top to 6 decimal places.
            Assert.Equal(boundingBoxXYZ_Column.Max.Z, boundingBoxXYZ_Casing.Max.Z, 6);
        }

        [Fact]
        public void Paint_PickedBeam_WritesSystemThicknessAndSectionFactorOntoIt()
        {
            // The user is told to check the painted member's parameters.
            int messages = 0;
            // Application.Idle also fires while a modal dialog runs its own message loop, so this
            // handler closes each modal form and counts it, and the insertion can finish.
            EventHandler eventHandler = (sender, e) => System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(x => x.Modal).ToList().ForEach(x => { messages++; x.Close(); });
            System.Windows.Forms.Application.Idle += eventHandler;
            Insert("IPE300", ObneroStructuralProtectionProduct.Promapaint_SC4);
            // Idle is a static event, so the handler is removed to keep it out of later tests.
            System.Windows.Forms.Application.Idle -= eventHandler;
            // Exactly one message was shown.
            Assert.Equal(1, messages);

            FamilyInstance beam = new FilteredElementCollector(Document).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().First(x => x.Name == "IPE300");
            Assert.Equal("PROMAPAINT® SC4 R60", beam.LookupParameter(ParameterName.StructuralProtectionType).AsString());
            Assert.Equal(1.5, Millimetres(beam, ParameterName.StructuralProtectionThickness));
            // The section factor is compared as an exact double.
            Assert.Equal(228, beam.LookupParameter(ParameterName.StructuralProtectionSectionFactor).AsDouble());
        }
    }
}
