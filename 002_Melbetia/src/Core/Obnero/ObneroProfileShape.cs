/*
 * Lists profile cross-section shapes: angle, I-section, channel, and square, rectangular or
 * circular hollow tubes, each with a Polish label, after the zero-valued Undefined.
 */
using System.ComponentModel;

namespace Melbetia.Core.Obnero
{
    /// <summary>
    /// Kształt profilu.
    /// </summary>
    [Description("Obnero Profile Shape")]
    public enum ObneroProfileShape
    {
        [Description("Nieokreślony")]
        Undefined,
        [Description("Kątownik")]
        LShape,
        [Description("Dwuteownik")]
        IShape,
        [Description("Ceownik")]
        CShape,
        [Description("Rura kwadratowa")]
        SquareHollow,
        [Description("Rura prostokątna")]
        RectangularHollow,
        [Description("Rura okrągła")]
        CircularHollow,
    }
}
