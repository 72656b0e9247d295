/*
 * Builds the Fentedor system manager with the shipped translations set to Polish and checks what
 * it reads: systems for each specification file, the properties of single named systems, filtering
 * of a type's systems, and quantities summed over placed instances.
 */
using Melbetia.Core.Fentedor;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Melbetia.Fentedor.Tests
{
    public class FentedorSystemManagerTests
    {
        /// <summary>
        /// Each test gets a new manager from the translation folder beside the test assembly.
        /// </summary>
        private static FentedorSystemManager FentedorSystemManager()
        {
            string path = Path.Combine(Path.GetDirectoryName(typeof(FentedorSystemManagerTests).Assembly.Location), "Resources", "Translations");
            Translator.Translator translator = Melbetia.Translator.Create.Translator(path);
            translator.Language = "Polish";
            return Create.FentedorSystemManager(translator);
        }

        [Fact]
        public void ManagerLoadsEveryShippedSystemType()
        {
            FentedorSystemManager fentedorSystemManager = FentedorSystemManager();

            // Each .spec file name is parsed as a FentedorSystemType, so a file named after no
            // member makes Enum.Parse throw and the test fail.
            foreach (FentedorSystemType fentedorSystemType in System.IO.Directory.GetFiles(Core.Query.SpecyficationDirectory(typeof(FentedorSystemManager).Assembly), "*.spec").Select(x => (FentedorSystemType)Enum.Parse(typeof(FentedorSystemType), System.IO.Path.GetFileNameWithoutExtension(x))))
            {
                Assert.NotEmpty(fentedorSystemManager.GetFentedorSystems(fentedorSystemType));
            }

            FentedorSystem fentedorSystem = fentedorSystemManager.GetFentedorSystem("OS-02 RHS 300x200 R60");
            Assert.Equal(FentedorSteelSupportType.Rectangle_Horizontal, fentedorSystem.FentedorSteelSupportType());
            Assert.Equal(3, fentedorSystem.FireSidesCount());
            // Exactly one casing dimension row is expected for square supports.
            System.Data.DataRow dataRow = Assert.Single(fentedorSystemManager.GetFentedorSteelConstructionCasingDimensions(FentedorSteelSupportType.Square).DataTable.Select());
            Assert.Equal(8, (double)dataRow[FentedorSpecification.ParameterName.WallThickness]);
            Assert.Equal(FentedorWoodCasingType.Column, fentedorSystemManager.GetFentedorSystem("OD-03 Słup 60").FentedorWoodCasingType());
            // Layers are compared in order, with the board first and last.
            Assert.Equal(new[] { "Płyta GKF", "Profil CW50", "Płyta GKF" }, fentedorSystemManager.GetFentedorSystem("SD-01 Ściana 100/600").MaterialLayers.Select(x => x.Name));
        }

        [Fact]
        public void FiltersKeepTheFittingSystemsAndDropTheOthers()
        {
            List<IFentedorFilter> fentedorFilters = new List<IFentedorFilter>()
            {
                new FentedorFirePerformanceFilter(60),
                new FentedorInsulationMaterialFilter("Wełna mineralna")
            };

            List<FentedorSystem> fentedorSystems = FentedorSystemManager().GetFentedorSystems(FentedorSystemType.PartitionWall, fentedorFilters);

            // With both filters applied only SD-02 is expected among the partition walls.
            Assert.Equal(new[] { "SD-02 Ściana 125/600" }, fentedorSystems.Select(x => x.UniqueName));
        }

        [Fact]
        public void MaterialQuantitiesAddUpTheAreasOfTwoInstancesOfOneSystem()
        {
            FentedorSystemManager fentedorSystemManager = FentedorSystemManager();
            List<FentedorSystemInstance> fentedorSystemInstances = new List<FentedorSystemInstance>()
            {
                new FentedorSystemInstance("1", "SD-01 Ściana 100/600", FentedorSystemType.PartitionWall, 10),
                new FentedorSystemInstance("2", "SD-01 Ściana 100/600", FentedorSystemType.PartitionWall, 5)
            };

            List<Core.MelbetiaQuantity> materialQuantities = fentedorSystemManager.GetMaterialQuantities(fentedorSystemInstances);
            // Two instances of the same system give 15 m2 in all, and the expected totals are 2, 2
            // and 30 per square metre of it: 15 × 2 = 30, 15 × 30 = 450.
            Assert.Equal(new[] { "Płyta GKF 12.5 m2 30", "Profil CW50 mb 30", "Wkręty szt 450" }, materialQuantities.Select(x => string.Format("{0} {1} {2}", x.Name, x.Unit, x.Quantity)));

            Core.MelbetiaQuantity systemQuantity = Assert.Single(fentedorSystemManager.GetSystemQuantities(fentedorSystemInstances));
            // Both instances fold into one system quantity, 10 + 5 = 15.
            Assert.Equal(15, systemQuantity.Quantity);
        }
    }
}
