/*
 * Holds fixed parameter names of the Obnero and steel families as read-only static strings,
 * grouped by what they describe: sizes, dilatation, boards, fire protection, steel sections, duct
 * geometry and bands, and suspensions. Each property is get-only with an initializer, so its value
 * is set once and cannot be reassigned. Nothing here checks that a family actually carries the
 * name.
 */
namespace Melbetia.Revit.Obnero
{
    /// <summary>
    /// Revit parameter names in Polish, as in the Obnero families. Callers pass most of them as
    /// fallback text to TranslateOther, so the translated name is what is looked up.
    /// </summary>
    public static class ParameterName
    {
        /// <summary>
        /// Generic size, volume, tape length and material names, with no qualifier for the part
        /// they belong to.
        /// </summary>
        public static string Thickness { get; } = "Grubość";
        public static string Width { get; } = "Szerokość";
        public static string Height { get; } = "Wysokość";
        public static string Diameter { get; } = "Średnica";
        public static string PenetrationDiameter { get; } = "Średnica przejścia";
        public static string Volume { get; } = "Objętość";
        public static string TapeLength { get; } = "Długość taśmy";
        public static string Material { get; } = "Materiał";

        /// <summary>
        /// The same measures as above, qualified for the dilatation; each is a separate string, so
        /// a lookup of the plain name does not find these.
        /// </summary>
        public static string DilatationThickness { get; } = "Grubość dylatacji";
        public static string DilatationWidth { get; } = "Szerokość dylatacji";
        public static string DilatationHeight { get; } = "Wysokość dylatacji";
        public static string DilatationLength { get; } = "Długość dylatacji";

        /// <summary>
        /// Board parameters; the thicknesses numbered 1 to 4 are four distinct names next to the
        /// unnumbered one, and a lookup of one never matches another.
        /// </summary>
        public static string BandThickness { get; } = "Grubość opaski";
        public static string BoardArea { get; } = "Powierzchnia płyt";
        public static string BoardCount { get; } = "Liczba płyt";
        public static string BoardThickness { get; } = "Grubość płyty";
        public static string BoardThickness_1 { get; } = "Grubość płyty 1";
        public static string BoardThickness_2 { get; } = "Grubość płyty 2";
        public static string BoardThickness_3 { get; } = "Grubość płyty 3";
        public static string BoardThickness_4 { get; } = "Grubość płyty 4";

        /// <summary>
        /// Fire rating values, and the type, thickness and section factor of a structural fire
        /// protection.
        /// </summary>
        public static string CriticalTemperature { get; } = "Temperatura krytyczna";
        public static string FireProtectionSidesCount { get; } = "Liczba stron działania ognia";
        public static string FireResistance { get; } = "Odporność ogniowa";
        public static string Variant { get; } = "Wariant";
        public static string StructuralProtectionType { get; } = "Typ zabezpieczenia ogniowego";
        public static string StructuralProtectionThickness { get; } = "Grubość zabezpieczenia ogniowego";
        public static string StructuralProtectionSectionFactor { get; } = "Wskaźnik masywności przekroju";

        /// <summary>
        /// Section parameters of steel families; the Polish name is looked up before the English one.
        /// </summary>
        public static string SectionName { get; } = "Section Name Key";
        /// <summary>
        /// Section shape, like the section name key, has a single English name, while flange and
        /// web thickness each come as a Polish and an English pair.
        /// </summary>
        public static string SectionShapeName { get; } = "Section Shape";
        public static string FlangeThickness_PL { get; } = "Grubość półki";
        public static string FlangeThickness_EN { get; } = "Flange Thickness";
        public static string WebThickness_PL { get; } = "Grubość środnika";
        public static string WebThickness_EN { get; } = "Web Thickness";

        /// <summary>
        /// Duct size and length, start and end bands, and one parameter per fire protection class,
        /// EI 60 and EI 120.
        /// </summary>
        public static string DuctWidth { get; } = "Szerokość kanału";
        public static string DuctHeight { get; } = "Wysokość kanału";
        public static string DuctLength { get; } = "Długość kanału";
        public static string DuctStartBand { get; } = "Opaska początkowa";
        public static string DuctEndBand { get; } = "Opaska końcowa";
        public static string DuctFireProtection_60 { get; } = "Zabezpieczenie ogniowe EI 60";
        public static string DuctFireProtection_120 { get; } = "Zabezpieczenie ogniowe EI 120";

        /// <summary>
        /// Suspension names: a generic one, one for the duct, and one for each duct end and branch
        /// side.
        /// </summary>
        public static string Suspension { get; } = "Zawiesie";
        public static string DuctSuspension { get; } = "Zawiesie kanału";
        public static string DuctStartSuspension { get; } = "Zawiesie początkowe";
        public static string DuctEndSuspension { get; } = "Zawiesie końcowe";
        public static string DuctBranchSuspension { get; } = "Zawiesie odgałęzienia";
        public static string DuctLeftBranchSuspension { get; } = "Zawiesie lewego odgałęzienia";
        public static string DuctRightBranchSuspension { get; } = "Zawiesie prawego odgałęzienia";
    }
}
