/*
 * Enumeration of section profile shapes, each with a Description display text, as returned by
 * Query.MelbetiaProfileShape.
 */
using System.ComponentModel;

namespace Melbetia.Core
{
    [Description("Melbetia Profile Shape")]
    public enum MelbetiaProfileShape
    {
        [Description("Nieokreślony")]
        Undefined,
        [Description("Circle")]
        Circle,
        [Description("Square")]
        Square,
        [Description("Rectangle")]
        Rectangle,
        [Description("Other")]
        Other,
    }
}
