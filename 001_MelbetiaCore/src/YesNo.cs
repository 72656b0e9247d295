/*
 * Enumeration of a three-state yes/no value, each with a Description display text.
 */
using System.ComponentModel;

namespace Melbetia.Core
{
    [Description("YesNo")]
    public enum YesNo
    {
        [Description("Undefined")]
        Undefined,
        [Description("TAK")]
        Yes,
        [Description("NIE")]
        No,
    }
}
