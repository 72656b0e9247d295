/*
 * Lists the categories a compartmentation element can fall into, each with a Polish display label
 * in its Description attribute; Undefined comes first, so it is value 0 and the default.
 */
using System.ComponentModel;

namespace Melbetia.Core.Obnero
{
    /// <summary>
    /// Wyliczniki dla kategorii przegrody.
    /// </summary>
    [Description("Obnero Compartmentation Category")]
    public enum ObneroCompartmentationCategory
    {
        [Description("Nieokreślony")]
        Undefined,
        [Description("Ściana")]
        Wall,
        [Description("Sufit")]
        Ceiling,
        [Description("Sufit złożony")]
        ComplexCeiling,
        [Description("Strop")]
        Floor,
        [Description("Dach")]
        Roof,
        [Description("Materiał")]
        Material
    }
}
