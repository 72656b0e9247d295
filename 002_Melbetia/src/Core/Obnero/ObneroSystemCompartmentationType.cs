using System.ComponentModel;

namespace Melbetia.Core.Obnero
{
    /// <summary>
    /// The type-level description reads "Obnero System Type", the same text as
    /// ObneroSystemType, so it cannot tell the two enums apart.
    /// </summary>
    [Description("Obnero System Type")]
    public enum ObneroSystemCompartmentationType
    {
        [Description("Nieokreślony")]
        Undefined,

        [Description("Strop masywny")]
        RigidFloor,

        [Description("Ściana masywna")]
        RigidWall,

        [Description("Ściana lekka")]
        FlexibleWall,

        [Description("Ściana szachtowa (Obnero)")]
        ShaftWallObnero,

        [Description("Ściana CLT")]
        CLTWall,

        [Description("Ściana warstwowa")]
        SandwichPanelWall,

        /// <summary>
        /// The member name and label differ here; the label shows no "Obnero" suffix.
        /// </summary>
        [Description("Sufit podwieszany")]
        SuspendedCeilingObnero,

        [Description("Strop CLT")]
        CLTFloor,
    }
}
