/*
 * Lists the kinds of building system the module handles, each with a display label. Specification
 * file names are parsed into these members, and DoubleSided returns true only for AntiburglaryWall
 * and PartitionWall.
 */
using System.ComponentModel;

namespace Melbetia.Core.Fentedor
{
    [Description("Fentedor System Type")]
    public enum FentedorSystemType
    {
        /// <summary>
        /// Undefined is first, so it is the default value 0. SpecificationFilePathDictionary skips
        /// spec files whose names parse to it.
        /// </summary>
        [Description("Nieokreślony")]
        Undefined,

        [Description("Kurtyny dymowe")]
        FireCurtain,

        [Description("Obudowy konstrukcji drewnianych")]
        WoodCasing,

        [Description("Obudowy pionów instalacyjnych")]
        ShaftwallCasing,

        [Description("Obudowy pionów instalacyjnych na konstrukcji")]
        ConstructionShaftwallCasing,

        [Description("Obudowy stalowych konstrukcji nośnych")]
        SteelConstructionCasing,

        [Description("Okładziny ścienne wolnostojące")]
        DetachedWallCovering,

        [Description("Okładziny ścienne kotwione")]
        AnchoredWallCovering,

        [Description("Sufity podwieszane i okładziny sufitowe")]
        SuspendedCeiling,

        [Description("System sufitów samonośnych")]
        SelfsupportingCeiling,

        [Description("Ściany antywłamaniowe")]
        AntiburglaryWall,

        [Description("Ściany działowe")]
        PartitionWall,

        [Description("Zabudowa dachów skośnych")]
        PitchedRoofCasing,

        [Description("Zabudowa poddaszy")]
        Attic,

        [Description("Kraty okienne")]
        WindowGrating,

        [Description("Drzwi")]
        Door,

        [Description("Podłogi")]
        Floor,

        [Description("Profile metalowe")]
        ProfiliMetalici,
    }
}
