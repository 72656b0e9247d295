using System.ComponentModel;

namespace Melbetia.Core.Obnero
{
    /// <summary>
    /// Undefined is listed first, so it gets value zero and is what a default or unset field reads
    /// as; appending new products at the end keeps stored values stable.
    /// </summary>
    [Description("Obnero Smoke Extraction And Ventilation Product")]
    public enum ObneroSmokeExtractionAndVentilationProduct
    {
        [Description("Nieokreślony")]
        Undefined,

        [Description("PROMADUCT 500")]
        Promaduct500,

        [Description("PROMADUCT E600S")]
        PromaductE600S,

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
    }
}
