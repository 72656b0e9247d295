/*
 * Gets the board thickness from FacingThickness. A multiple of 12.5 (for example 25) gives 12.5,
 * anything else (for example 30) gives 15, and a null system or missing parameter gives NaN.
 */
using SAM.Core;

namespace Melbetia.Core.Fentedor
{
    public static partial class Query
    {
        public static double CalculatedBoardThickness(this FentedorSystem fentedorSystem)
        {
            if (fentedorSystem == null)
            {
                return double.NaN;
            }

            if (fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.FacingThickness, out double thickness))
            {
                return thickness % 12.5 == 0 ? 12.5 : 15;
            }

            return double.NaN;
        }
    }
}
