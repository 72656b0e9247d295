/*
 * Names the three joint pairings a dilatation can span, wall-wall, wall-floor and floor-floor,
 * whose Polish labels end with a two-letter code in parentheses.
 */
using System.ComponentModel;

namespace Melbetia.Core.Obnero
{
    /// <summary>
    /// Typ dylatacji.
    /// </summary>
    [Description("Obnero Dilatation Type")]
    public enum ObneroDilatationType
    {
        [Description("Nieokreślony")]
        Undefined,
        [Description("Ściana - Ściana (SC)")]
        WallToWall,
        [Description("Ściana - Strop (ST)")]
        WallToFloor,
        [Description("Strop - Strop (TT)")]
        FloorToFloor
    }
}
