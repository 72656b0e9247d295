/*
 * Broad kind of item passing through a penetration, such as plastic pipe, metal or electric, with
 * Polish display labels.
 */
using System.ComponentModel;

namespace Melbetia.Core.Obnero
{
    [Description("Obnero System Penetration Product Type")]
    public enum ObneroSystemPenetrationProductType
    {
        /// <summary>
        /// Undefined, at value 0, is the default. The list ends at HydraulicPressureLine, and new
        /// kinds appended after it leave existing numbers unchanged.
        /// </summary>
        [Description("Nieokreślony")]
        Undefined,

        [Description("Rura z tworzywa sztucznego")]
        Plastic,

        [Description("Metal")]
        Metal,

        [Description("Elektryczny")]
        Electric,

        [Description("Rury wielowarstwowe")]
        Multilayer,

        [Description("Aluminiowe rury kompozytowe")]
        AluminiumComposite,

        [Description("Rura spalinowa")]
        FlueGasPipe,

        [Description("Koncentryczna rura spalinowa")]
        FlueGasPipeConcentric,

        [Description("Hydrauliczna linia ciśnieniowa")]
        HydraulicPressureLine
    }
}
