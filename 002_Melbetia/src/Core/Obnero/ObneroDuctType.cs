/*
 * Enumerates duct kinds: self-supporting casings by number of sides, a four-sided steel casing,
 * fire-rated and non-fire-rated ducts, two numbered types and square ducts.
 */
using System.ComponentModel;

namespace Melbetia.Core.Obnero
{
    /// <summary>
    /// Typ kanału.
    /// </summary>
    [Description("Obnero Duct Type")]
    public enum ObneroDuctType
    {
        [Description("Nieokreślony")]
        Undefined,
        [Description("Kanały czterostronne")]
        SelfsupportingFourSided,
        [Description("Kanały trójstronne")]
        SelfsupportingThreeSided,
        [Description("Kanały dwustronne")]
        SelfsupportingTwoSided,
        [Description("Obudowa czterostronna kanału stalowego")]
        SteelFourSided,
        [Description("Kanały nieodporne ogniowo")]
        NonFireRated,
        [Description("Kanały odporne ogniowo")]
        FireRated,
        /// <summary>
        /// The display text here is "Typ I", not the member name, so any lookup by label has to go
        /// through the Description value.
        /// </summary>
        [Description("Typ I")]
        Type_I,
        [Description("Typ II")]
        Type_II,
        [Description("Kanały kwadratowe")]
        Square
    }
}
