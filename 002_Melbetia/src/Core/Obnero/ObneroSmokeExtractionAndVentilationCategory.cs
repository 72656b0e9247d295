using System.ComponentModel;

namespace Melbetia.Core.Obnero
{
    /// <summary>
    /// Kategoria systemu odymiania oraz wentylacji.
    /// </summary>
    [Description("Obnero Smoke Extraction And Ventilation Category")]
    public enum ObneroSmokeExtractionAndVentilationCategory
    {
        /// <summary>
        /// The members carry the Polish display labels; Undefined, the value 0, is the default.
        /// </summary>
        [Description("Nieokreślony")]
        Undefined,

        /// <summary>
        /// Odymianie.
        /// </summary>
        [Description("Oddymianie")]
        SmokeExtraction,

        /// <summary>
        /// Wentylacja.
        /// </summary>
        [Description("Wentylacja")]
        Ventilation,

        /// <summary>
        /// Wentylacja pożarowa.
        /// </summary>
        [Description("Wentylacja pożarowa")]
        WentylPozarowy,

        /// <summary>
        /// Akcesoria.
        /// </summary>
        [Description("Akcesoria")]
        Accessory
    }
}
