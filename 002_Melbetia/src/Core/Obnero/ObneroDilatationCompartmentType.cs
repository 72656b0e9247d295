/*
 * Tells heavy partitions from light ones for dilatations, with Undefined as the zero default.
 */
using System.ComponentModel;

namespace Melbetia.Core.Obnero
{
    [Description("Obnero Dilatation Compartment Type")]
    public enum ObneroDilatationCompartmentType
    {
        [Description("Nieokreślony")]
        Undefined,
        [Description("Przegroda masywna")]
        Heavy,
        [Description("Przegroda lekka")]
        Light,
    }
}
