/*
 * Supplies a fire-stopping system's minimum compartmentation thickness to a LessOrEquals numeric
 * filter; other system kinds yield null.
 */
using SAM.Core;

namespace Melbetia.Core.Obnero
{
    public class MinimalCompartmentationThicknessFilter : MelbetiaNumberFilter<ObneroSystem>, IObneroFilter
    {
        public override NumberComparisonType NumberComparisonType => NumberComparisonType.LessOrEquals;

        public MinimalCompartmentationThicknessFilter(double minimalCompartmentationThickness) : base(minimalCompartmentationThickness)
        {
        }

        public MinimalCompartmentationThicknessFilter() : base()
        {
        }

        public override double? GetValue(ObneroSystem obneroSystem)
        {
            if (!(obneroSystem is ObneroFireStoppingSystem obneroFireStoppingSystem))
            {
                return null;
            }

            // Unlike the diameter and wall thickness filters, a stored 0 is passed through as 0
            // rather than mapped to an extreme value.
            return obneroFireStoppingSystem.CompartmentationThicknessMin;
        }
    }
}
