/*
 * Turns a compartment, or one or more installations, into a list of IObneroFilter describing what
 * a matching system must satisfy. Each property that carries a usable value adds one or two
 * filters. Undefined enums, NaN numbers and, for some properties, values of zero or less add none,
 * so an object with nothing set yields an empty list. Null input yields null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Melbetia.Core.Obnero
{
    public static partial class Create
    {
        public static List<IObneroFilter> IObneroFilters(this ObneroCompartment obneroCompartment)
        {
            if (obneroCompartment == null)
            {
                return null;
            }

            List<IObneroFilter> result = new List<IObneroFilter>();
            if (obneroCompartment.ObneroSystemCompartmentationType != ObneroSystemCompartmentationType.Undefined)
            {
                result.Add(new ObneroSystemCompartmentationTypeFilter(obneroCompartment.ObneroSystemCompartmentationType));
            }
            if (!double.IsNaN(obneroCompartment.Thickness))
            {
                result.Add(new MinimalCompartmentationThicknessFilter(obneroCompartment.Thickness));
            }
            // A fire resistance of zero or less adds no filter.
            if (obneroCompartment.FireResistance > 0)
            {
                result.Add(new FireResistenceFilter(obneroCompartment.FireResistance));
            }

            return result;
        }

        public static List<IObneroFilter> IObneroFilters(this ObneroInstallation obneroInstallation)
        {
            if (obneroInstallation == null)
            {
                return null;
            }

            List<IObneroFilter> result = new List<IObneroFilter>();
            if (obneroInstallation.ObneroSystemPenetrationProductType != ObneroSystemPenetrationProductType.Undefined)
            {
                result.Add(new ObneroSystemPenetrationProductTypeFilter(obneroInstallation.ObneroSystemPenetrationProductType));
            }
            if (obneroInstallation.ObneroSystemPenetrationMaterial != ObneroSystemPenetrationMaterial.Undefined)
            {
                result.Add(new ObneroSystemPenetrationMaterialFilter(obneroInstallation.ObneroSystemPenetrationMaterial));
            }
            // The diameter adds both a maximum and a minimum filter built from the same value, so
            // a system's range must include it. Zero, a negative value or NaN adds neither.
            if (!double.IsNaN(obneroInstallation.Diameter) && obneroInstallation.Diameter > 0)
            {
                result.Add(new MaxDiameterFilter(obneroInstallation.Diameter));
                result.Add(new MinDiameterFilter(obneroInstallation.Diameter));
            }
            if (!double.IsNaN(obneroInstallation.InsulationThickness))
            {
                // Any known insulation thickness adds an insulation filter: true when it is above
                // zero, false when it is zero or below.
                result.Add(new InsulationFilter(obneroInstallation.InsulationThickness > 0));
            }
            if (!double.IsNaN(obneroInstallation.WallThickness))
            {
                // The wall thickness likewise adds both bounds, but unlike the diameter, zero is
                // not excluded.
                result.Add(new MaxPipeWallThicknessFilter(obneroInstallation.WallThickness));
                result.Add(new MinPipeWallThicknessFilter(obneroInstallation.WallThickness));
            }

            return result;
        }

        public static List<IObneroFilter> IObneroFilters(this IEnumerable<ObneroInstallation> obneroInstallations)
        {
            // Count() and ElementAt walk the sequence again, so a lazily produced sequence is
            // enumerated more than once. An empty sequence yields null, and a single installation
            // gives the same list as the single-object overload.
            if (obneroInstallations == null || obneroInstallations.Count() == 0)
            {
                return null;
            }
            if (obneroInstallations.Count() == 1)
            {
                return IObneroFilters(obneroInstallations.ElementAt(0));
            }

            // For two or more installations the filters of each are added, so a system must fit
            // every installation.
            List<IObneroFilter> result = new List<IObneroFilter>();
            foreach (ObneroInstallation obneroInstallation in obneroInstallations)
            {
                List<IObneroFilter> obneroFilters = IObneroFilters(obneroInstallation);
                if (obneroFilters != null)
                {
                    result.AddRange(obneroFilters);
                }
            }

            return result;
        }
    }
}
