/*
 * Enumeration of compartment kinds, each with a Description attribute giving its display text.
 */
using System.ComponentModel;

namespace Melbetia.Core
{
    [Description("Compartment Type")]
    public enum CompartmentType
    {
        [Description("Undefined")]
        Undefined,
        [Description("Ceiling")]
        Ceiling,
        [Description("Wall")]
        Wall,
        [Description("Floor")]
        Floor
    }
}
