/*
 * DimensionIndex_1 is the column index of the Height parameter in a dimensions object or
 * DataTable, found with IndexOf. It is -1 when that column is absent.
 */
using SAM.Core;
using System.Data;

namespace Melbetia.Core.Fentedor
{
    public static partial class Query
    {
        public static int DimensionIndex_1(this FentedorSteelConstructionCasingDimensions fentedorSteelConstructionCasingDimensions)
        {
            return fentedorSteelConstructionCasingDimensions.IndexOf(FentedorSpecification.ParameterName.Height);
        }

        public static int DimensionIndex_1(this DataTable dataTable)
        {
            return dataTable.IndexOf(FentedorSpecification.ParameterName.Height);
        }
    }
}
