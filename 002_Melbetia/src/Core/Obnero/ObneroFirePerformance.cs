/*
 * Lists fire performance ratings from R15 to R240, after Undefined.
 */
using System.ComponentModel;

namespace Melbetia.Core.Obnero
{
    /// <summary>
    /// Wydajność ogniowa.
    /// </summary>
    [Description("Obnero Fire Performance")]
    public enum ObneroFirePerformance
    {
        [Description("Nieokreślony")]
        Undefined,
        /// <summary>
        /// The ratings take values 1 to 7 in ascending order, so comparing two members numerically
        /// ranks them by rating; Undefined, at 0, sorts below all of them.
        /// </summary>
        [Description("R15")]
        R15,
        [Description("R30")]
        R30,
        [Description("R60")]
        R60,
        [Description("R90")]
        R90,
        [Description("R120")]
        R120,
        [Description("R180")]
        R180,
        [Description("R240")]
        R240
    }
}
