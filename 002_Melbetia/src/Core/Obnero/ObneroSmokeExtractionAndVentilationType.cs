/*
 * Variant of a smoke extraction and ventilation system, with display labels; Undefined, at value
 * 0, is the default before one is chosen.
 */
using System.ComponentModel;

namespace Melbetia.Core.Obnero
{
    [Description("Obnero Smoke Extraction And Ventilation Type")]
    public enum ObneroSmokeExtractionAndVentilationType
    {
        [Description("Nieokreślony")]
        Undefined,

        [Description("Typ 1")]
        Type1,

        [Description("Typ 2")]
        Type2,

        [Description("Typ 3")]
        Type3,
    }
}
