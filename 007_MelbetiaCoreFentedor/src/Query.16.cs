/*
 * Gives the column index of the SectionArea parameter in a dimensions object or a DataTable,
 * through IndexOf. A result of -1 means there is no such column.
 */
using SAM.Core;
using System.Data;

namespace Melbetia.Core.Fentedor
{
    public static partial class Query
    {
        public static int SectionAreaIndex(this FentedorSteelConstructionCasingDimensions fentedorSteelConstructionCasingDimensions)
        {
            return fentedorSteelConstructionCasingDimensions.IndexOf(FentedorSpecification.ParameterName.SectionArea);
        }

        public static int SectionAreaIndex(this DataTable dataTable)
        {
            return dataTable.IndexOf(FentedorSpecification.ParameterName.SectionArea);
        }
    }
}
