/*
 * Products for a smoke extraction and ventilation system, each tied by a Description attribute to
 * its display label. Values are implicit and counted from 0 in declaration order, so a member
 * inserted anywhere but the end renumbers every member after it.
 */
using System.ComponentModel;

namespace Melbetia.Core.Obnero
{
    [Description("Obnero Smoke Extraction And Ventilation Product")]
    public enum ObneroSmokeExtractionAndVentilationProduct
    {
        /// <summary>
        /// Undefined has value 0, so a default-initialised field of this type holds it until a
        /// product is set.
        /// </summary>
        [Description("Nieokreślony")]
        Undefined,

        [Description("PROMADUCT 500")]
        Promaduct500,

        [Description("PROMADUCT E600S")]
        PromaductE600S,

        /// <summary>
        /// The label carries ® and an en dash that no identifier can hold, so the member name
        /// spells the product with underscores, and a label has to be matched to its member through
        /// the attribute.
        /// </summary>
        [Description("PROMATECT®AD – 471.40")]
        PromatectAD_471_40,

        [Description("PROMATECT®AD – 472.25")]
        PromatectAD_472_25,

        [Description("PROMATECT®AD – 472.40")]
        PromatectAD_472_40,

        [Description("PROMATECT®AD – 472.90")]
        PromatectAD_472_90,

        [Description("PROMATECT®L500 – 472.50")]
        PromatectL500_472_50,

        [Description("PROMATECT®AD – 477.40")]
        PromatectAD_477_40,

        [Description("PROMATECT®-100")]
        PROMATECT100,

        [Description("Promatwork WES FRS II")]
        Promatwork_WES_FRS_II,

        [Description("Promatwork WES FRS O")]
        Promatwork_WES_FRS_O,

        [Description("Promatwork WES ERS M")]
        Promatwork_WES_ERS_M,

        [Description("Promatwork WES ERS O")]
        Promatwork_WES_ERS_O,

        [Description("Promatwork WES EF RS O")]
        Promatwork_WES_EF_RS_O,

        [Description("Promatwork WES NRS")]
        Promatwork_WES_NRS,

        [Description("Deckendurchfuehrung 500 113")]
        Deckendurchfuehrung_500_113,

        [Description("Deckendurchfuehrung 500 PSR")]
        Deckendurchfuehrung_500_PSR,

        [Description("Deckendurchfuehrung 500 W")]
        Deckendurchfuehrung_500_W,

        [Description("Deckendurchfuehrung 500 WD")]
        Deckendurchfuehrung_500_WD,

        [Description("Deckendurchfuehrung 500 XD")]
        Deckendurchfuehrung_500_XD,

        [Description("Deckendurchfuehrung 500 XT")]
        Deckendurchfuehrung_500_XT,

        [Description("Wanddurchfuehrung 500 W")]
        Wanddurchfuehrung_500_W,

        [Description("Casing KC090")]
        CasingKC090,
    }
}
