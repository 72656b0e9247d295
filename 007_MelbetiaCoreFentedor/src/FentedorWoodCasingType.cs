/*
 * Wood casing kinds. FentedorWoodCasingType(FentedorSystem) also maps text starting with "BEL" to
 * Frame and text starting with "SŁ" to Column.
 */
using System.ComponentModel;

namespace Melbetia.Core.Fentedor
{
    [Description("Fentedor Wood Casing Type")]
    public enum FentedorWoodCasingType
    {
        [Description("Nieokreślony")]
        Undefined,

        [Description("Belki")]
        Frame,

        [Description("Słupy")]
        Column
    }
}
