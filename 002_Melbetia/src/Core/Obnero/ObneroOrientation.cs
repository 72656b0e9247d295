/*
 * Gives the orientation choices, horizontal or vertical, with Undefined as the zero default when
 * none is set.
 */
using System.ComponentModel;

namespace Melbetia.Core.Obnero
{
    /// <summary>
    /// Orientacja systemu.
    /// </summary>
    [Description("Obnero Orientation")]
    public enum ObneroOrientation
    {
        [Description("Nieokreślony")]
        Undefined,
        [Description("Poziomy")]
        Horizontal,
        [Description("Pionowy")]
        Vertical
    }

}
