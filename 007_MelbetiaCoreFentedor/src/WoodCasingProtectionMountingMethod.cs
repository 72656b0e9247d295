/*
 * Mounting methods for wood casing, each with its display label. Undefined is first, so it is the
 * default value 0.
 */
using System.ComponentModel;

namespace Melbetia.Core.Fentedor
{
    [Description("Wood Casing Protection Mounting Method")]
    public enum WoodCasingProtectionMountingMethod
    {
        [Description("Nieokreślony")]
        Undefined,

        [Description("Nida CD60")]
        NidaCD60,

        [Description("Bez konstrukcji nośnej")]
        None
    }
}
