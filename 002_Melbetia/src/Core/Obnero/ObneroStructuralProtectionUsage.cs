/*
 * Which structural member a protection covers, column or beam, with Polish labels; Undefined, at
 * value 0, is the default.
 */
using System.ComponentModel;

namespace Melbetia.Core.Obnero
{
    [Description("Obnero Structural Protection Usage")]
    public enum ObneroStructuralProtectionUsage
    {
        [Description("Nieokreślony")]
        Undefined,

        [Description("Słup")]
        Column,

        [Description("Belka")]
        Beam,
    }
}
