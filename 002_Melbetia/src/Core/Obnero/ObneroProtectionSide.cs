/*
 * Says on which side protection is applied, inside, outside or both, with Undefined as the zero
 * default.
 */
using System.ComponentModel;

namespace Melbetia.Core.Obnero
{
    [Description("Obnero Protection Side")]
    public enum ObneroProtectionSide
    {
        [Description("Nieokreślony")]
        Undefined,
        [Description("Zabezpieczenie wewnętrzne")]
        Internal,
        [Description("Zabezpieczenie zewnętrzne")]
        External,
        [Description("Zanezpieczenie obustronne")]
        Bilateral,
    }
}
