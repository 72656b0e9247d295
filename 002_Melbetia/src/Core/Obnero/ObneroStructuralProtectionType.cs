/*
 * How a structural protection is applied, with Polish display labels; Undefined, at value 0, is
 * the default.
 */
using System.ComponentModel;

namespace Melbetia.Core.Obnero
{
    [Description("Obnero Structural Protection Type")]
    public enum ObneroStructuralProtectionType
    {
        [Description("Nieokreślony")]
        Undefined,

        [Description("Konturowe")]
        Flange,

        [Description("Środnikowe")]
        Web,
    }
}
