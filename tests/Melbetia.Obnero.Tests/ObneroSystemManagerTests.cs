/*
 * Checks the Obnero system manager built from shipped data: that each system type and sub-manager
 * has data, that filters from a compartment and its installations keep only the fitting
 * fire-stopping systems, and that section factors come from the casing system.
 */
using Melbetia.Core.Obnero;
using System.Collections.Generic;
using Xunit;

namespace Melbetia.Obnero.Tests
{
    public class ObneroSystemManagerTests
    {
        /// <summary>
        /// Built once and shared by all tests of the class, which only query it.
        /// </summary>
        private static readonly ObneroSystemManager obneroSystemManager = Create.ObneroSystemManager();

        [Fact]
        public void ObneroSystemManager_LoadsEverySystemTypeFromShippedData()
        {
            Assert.NotEmpty(obneroSystemManager.GetObneroSystems<ObneroFireStoppingSystem>(ObneroSystemType.FireStopping));
            Assert.NotEmpty(obneroSystemManager.GetObneroSystems<ObneroCompartmentationSystem>(ObneroSystemType.Compartmentation));
            Assert.NotEmpty(obneroSystemManager.GetObneroSystems<ObneroStructuralProtectionSystem>(ObneroSystemType.StructuralProtection));
            Assert.NotEmpty(obneroSystemManager.ObneroCasingManager.GetObneroCasingSystems(ObneroProfileFamily.HEA));
            Assert.NotEmpty(obneroSystemManager.ObneroDilatationManager.ObneroDilatationSystems);
            // The vertical alignment and the product name map to one exact family and type name.
            Assert.Equal("Obnero_PROMADUCT®500 Kanał prosty oddymianie_czterościenny_pionowy: Standard", obneroSystemManager.ObneroDuctManager.GetFamilyName(SAM.Geometry.Alignment.Vertical, "PROMADUCT®500 Kanał oddymianie czterościenny"));
            Assert.NotEmpty(obneroSystemManager.ObneroAccessoryManager.GetNames(ObneroSmokeExtractionAndVentilationCategory.SmokeExtraction, ObneroSmokeExtractionAndVentilationProduct.Promaduct500, ObneroDuctType.SelfsupportingFourSided, ObneroSmokeExtractionAndVentilationType.Type2, ObneroOrientation.Undefined));
        }

        [Fact]
        public void GetObneroSystems_KeepsFittingSystemsForOneInstallation()
        {
            ObneroCompartment obneroCompartment = new ObneroCompartment("wall", "Wall", "Walls", ObneroSystemCompartmentationType.RigidWall, 150, 90);
            ObneroInstallation obneroInstallation = new ObneroInstallation("pipe", "Pipes", "PVC 125", ObneroSystemPenetrationProductType.Plastic, 125, 0, 4, ObneroSystemPenetrationMaterial.PVCU_PVCC);

            // Filters of the compartment and of the installation go into one list passed to the
            // query.
            List<IObneroFilter> obneroFilters = obneroCompartment.IObneroFilters();
            obneroFilters.AddRange(obneroInstallation.IObneroFilters());

            List<ObneroFireStoppingSystem> obneroFireStoppingSystems = obneroSystemManager.GetObneroSystems<ObneroFireStoppingSystem>(ObneroSystemType.FireStopping, obneroFilters);

            Assert.Equal(new[] { "RW-M-PVC-160" }, obneroFireStoppingSystems.ConvertAll(x => x.Id));
        }

        [Fact]
        public void GetObneroSystems_KeepsOnlySystemsFittingEveryInstallation()
        {
            ObneroCompartment obneroCompartment = new ObneroCompartment("wall", "Wall", "Walls", ObneroSystemCompartmentationType.RigidWall, 150, 90);
            List<ObneroInstallation> obneroInstallations = new List<ObneroInstallation>()
            {
                new ObneroInstallation("pipe 1", "Pipes", "PVC 50", ObneroSystemPenetrationProductType.Plastic, 50, 0, 3, ObneroSystemPenetrationMaterial.PVCU_PVCC),
                new ObneroInstallation("pipe 2", "Pipes", "PVC 110", ObneroSystemPenetrationProductType.Plastic, 110, 0, 3, ObneroSystemPenetrationMaterial.PVCU_PVCC),
            };

            List<IObneroFilter> obneroFilters = obneroCompartment.IObneroFilters();
            // Filters for both pipes are added; as the test name says, only a system fitting every
            // installation is expected to stay.
            obneroFilters.AddRange(obneroInstallations.IObneroFilters());

            List<ObneroFireStoppingSystem> obneroFireStoppingSystems = obneroSystemManager.GetObneroSystems<ObneroFireStoppingSystem>(ObneroSystemType.FireStopping, obneroFilters);

            Assert.Equal(new[] { "RW-CC-PVC-110" }, obneroFireStoppingSystems.ConvertAll(x => x.Id));
        }

        [Fact]
        public void SectionFactor_TakesTheCasingProfileFactorForProductAndSides()
        {
            // HEA200 is taken from the HEA casing systems to match the HEA 200 profile of the
            // instance.
            ObneroCasingSystem obneroCasingSystem = obneroSystemManager.ObneroCasingManager.GetObneroCasingSystems(ObneroProfileFamily.HEA).Find(x => x.Id == "HEA200");
            ObneroCasingInstance obneroCasingInstance = new ObneroCasingInstance("column", ObneroStructuralProtectionUsage.Column, null, "HEA 200", "HEA", "HEA", "HEA 200", 10, 6.5);

            Assert.Equal(145, Core.Obnero.Query.SectionFactor(obneroCasingSystem, obneroCasingInstance, ObneroStructuralProtectionProduct.Promatect_XS));

            // Adding a surface instance and changing the product both alter the input between the
            // two checks, so 161 comes from both changes together.
            obneroCasingInstance.AddObneroSurfaceInstance(new ObneroSurfaceInstance("ceiling", null));
            Assert.Equal(161, Core.Obnero.Query.SectionFactor(obneroCasingSystem, obneroCasingInstance, ObneroStructuralProtectionProduct.Promapaint_SC4));
        }
    }
}
