/*
 * Products for protecting a structure, each with its display label. The labels keep the ® marks
 * and spaces that the member names drop, so a label has to be matched to its member through the
 * attribute.
 */
using System.ComponentModel;

namespace Melbetia.Core.Obnero
{
    [Description("Obnero Structural Protection Product")]
    public enum ObneroStructuralProtectionProduct
    {
        /// <summary>
        /// Undefined has value 0, the default until a product is chosen.
        /// </summary>
        [Description("Nieokreślony")]
        Undefined,

        [Description("PROMAPAINT® SC4")]
        Promapaint_SC4,

        [Description("PROMATECT® XS")]
        Promatect_XS,

        [Description("PROMASPRAY® P300")]
        Promaspray_P300,

        [Description("PROMASPRAY® C450")]
        Promaspray_C450,

        [Description("PROMATECT®-200")]
        Promatect_200,

        [Description("PROMAPAINT® SC3")]
        Promapaint_SC3,

        [Description("PROMATECT® H")]
        Promatect_H,

        [Description("CL300")]
        CL300,

        [Description("SD600")]
        SD600,

        [Description("C1060")]
        C1060,

        [Description("SL170")]
        SL170,

        [Description("SL300")]
        SL300,

        [Description("SL300ST")]
        SL300ST,
    }
}
