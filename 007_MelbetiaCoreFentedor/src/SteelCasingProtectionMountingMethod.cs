/*
 * Mounting methods for steel structure casing, each shown by its code label. Undefined is first,
 * so it is the default value 0.
 */
using System.ComponentModel;

namespace Melbetia.Core.Fentedor
{
    [Description("Steel Casing Protection Mounting Method")]
    public enum SteelCasingProtectionMountingMethod
    {
        [Description("Nieokreślony")]
        Undefined,

        [Description("KM-CD60")]
        KMCD60,

        [Description("CB-MF")]
        CBMF,

        [Description("C50-U50")]
        C50U50
    }
}
