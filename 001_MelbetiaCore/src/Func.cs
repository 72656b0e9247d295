/*
 * Enumeration of element function kinds, each value with a Description display text.
 */
using System.ComponentModel;

namespace Melbetia.Core
{
    [Description("Function")]
    public enum Func
    {
        [Description("Undefined")]
        Undefined,
        [Description("Structure")]
        Structure,
        [Description("Finish")]
        Finish
    }
}
