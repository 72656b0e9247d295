/*
 * Top-level system category with Polish display labels, covering smoke extraction and ventilation,
 * fire stopping, structural protection, compartmentation and boards.
 */
using System.ComponentModel;

namespace Melbetia.Core.Obnero
{
    [Description("Obnero System Type")]
    public enum ObneroSystemType
    {
        /// <summary>
        /// Undefined, at value 0, is the default before a category is picked.
        /// </summary>
        [Description("Nieokreślony")]
        Undefined,

        [Description("Kanały wentylacyjne i oddymiające")]
        SmokeExtractionAndVentilation,

        [Description("Zabezpieczenie przejść instalacyjnych")]
        FireStopping,

        [Description("Zabezpieczenie konstrukcji")]
        StructuralProtection,

        [Description("Zabezpieczenie przegród budowlanych")]
        Compartmentation,

        [Description("Płyty ogniochronne")]
        Boards,
    }
}
