/*
 * Lists reinforced-concrete elements, namely a ceiling, a column and a beam, with Undefined as the
 * zero default.
 */
using System.ComponentModel;

namespace Melbetia.Core.Obnero
{
    [Description("ObneroReinforcedComponent")]
    public enum ObneroReinforcedComponent
    {
        [Description("Nieokreślony")]
        Undefined,
        [Description("Strop żelbetowy")]
        ReinforcedCeiling,
        [Description("Słup żelbetowy")]
        ReinforcedColumn,
        [Description("Belka żelbetowa")]
        ReinforcedBeam
    }
}
