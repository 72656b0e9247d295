/*
 * Names the units a quantity is counted in; the Polish labels are short unit symbols such as m2,
 * szt, L and m.
 */
using System.ComponentModel;

namespace Melbetia.Core.Obnero
{
    [Description("Obnero Quantity Unit")]
    public enum ObneroQuantityUnit
    {
        [Description("Nieokreślony")]
        Undefined,
        [Description("m2")]
        SquareMeters,
        [Description("szt")]
        Quantity,
        [Description("L")]
        Liters,
        [Description("m")]
        Meters,
    }
}
