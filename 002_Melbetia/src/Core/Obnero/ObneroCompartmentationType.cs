/*
 * Lists compartmentation element types, including columns, beams and circular or rectangular
 * openings, each labelled in Polish through Description.
 */
using System.ComponentModel;

namespace Melbetia.Core.Obnero
{
    /// <summary>
    /// Wyliczniki dla kategorii przegrody.
    /// </summary>
    [Description("Obnero Compartmentation Type")]
    public enum ObneroCompartmentationType
    {
        /// <summary>
        /// Undefined is value 0, so an unset field of this type reads as Undefined; members take
        /// implicit sequential values, so inserting one shifts every later value.
        /// </summary>
        [Description("Nieokreślony")]
        Undefined,
        [Description("Ściana")]
        Wall,
        [Description("Sufit")]
        Ceiling,
        [Description("Strop")]
        Floor,
        [Description("Dach")]
        Roof,
        [Description("Słup")]
        Column,
        [Description("Belka")]
        Beam,
        [Description("Otwór okrągły")]
        Circle,
        [Description("Otwór prostokątny")]
        Rectangle
    }
}
