/*
 * Combines a structural protection system with a casing system, a casing instance and a fire
 * performance, and derives the values that describe that pairing. The section factor comes from
 * Query.SectionFactor, using the casing pair and the system's product. Sides come from Query.Sides
 * on the casing pair, and the board count comes from the system's thickness list. GetId joins the
 * name, section factor and thicknesses into one label.
 */
using SAM.Core;
using System.Collections.Generic;
using System.Linq;

namespace Melbetia.Core.Obnero
{
    public class ObneroStructuralProtectionInstance
    {
        public ObneroStructuralProtectionSystem ObneroStructuralProtectionSystem { get; }

        public ObneroCasingSystem ObneroCasingSystem { get; }

        public ObneroCasingInstance ObneroCasingInstance { get; }

        public ObneroFirePerformance ObneroFirePerformance { get; }

        public ObneroStructuralProtectionInstance(ObneroStructuralProtectionSystem obneroStructuralProtectionSystem, ObneroCasingSystem obneroCasingSystem, ObneroCasingInstance obneroCasingInstance, ObneroFirePerformance obneroFirePerformance)
        {
            ObneroStructuralProtectionSystem = obneroStructuralProtectionSystem;
            ObneroCasingSystem = obneroCasingSystem;
            ObneroCasingInstance = obneroCasingInstance;
            ObneroFirePerformance = obneroFirePerformance;
         }

        public double GetSectionFactor()
        {
            // The fire performance is not needed here, so only these three nulls produce NaN.
            if (ObneroStructuralProtectionSystem == null || ObneroCasingSystem == null || ObneroCasingInstance == null)
            {
                return double.NaN;
            }

            return Core.Obnero.Query.SectionFactor(ObneroCasingSystem, ObneroCasingInstance, ObneroStructuralProtectionSystem.ObneroStructuralProtectionProduct); 
        }

        public List<double> GetThicknesses()
        {
            return ObneroStructuralProtectionSystem?.Thicknesses;
        }

        public string GetName()
        {
            if(ObneroStructuralProtectionSystem == null)
            {
                return null;
            }

            // With name "X" and a defined product, the result is the product description, a space,
            // then "X". An empty name gives the description alone, and an Undefined product leaves
            // the name unchanged.
            string result = ObneroStructuralProtectionSystem.Name;

            ObneroStructuralProtectionProduct obneroStructuralProtectionProduct = ObneroStructuralProtectionSystem.ObneroStructuralProtectionProduct;
            if (obneroStructuralProtectionProduct != ObneroStructuralProtectionProduct.Undefined)
            {
                result = string.IsNullOrWhiteSpace(result) ? obneroStructuralProtectionProduct.Description() : string.Format("{0} {1}", obneroStructuralProtectionProduct.Description(), result);
            }

            return result;
        }

        public string GetId()
        {
            List<string> values = new List<string>();

            string name = GetName();
            if(!string.IsNullOrWhiteSpace(name))
            {
                values.Add(name);
            }

            // Missing parts are skipped rather than left blank, and numbers are formatted with the
            // current culture. For example, name "N", section factor 120 and thicknesses 20 and 25
            // give "N SF=120 [20+25]"; with none of the three, the result is an empty string.
            double sectionFactor = GetSectionFactor();
            if(!double.IsNaN(sectionFactor))
            {
                values.Add(string.Format("SF={0}", sectionFactor));
            }

            List<double> thicknesses = GetThicknesses();
            if (thicknesses != null && thicknesses.Count != 0)
            {
                values.Add(string.Format("[{0}]", string.Join("+", thicknesses.ConvertAll(x => x.ToString()))));
            }

            return string.Join(" ", values);
        }

        public int GetSides()
        {
            if(ObneroCasingInstance == null || ObneroCasingSystem == null)
            {
                return -1;
            }

            return Core.Obnero.Query.Sides(ObneroCasingInstance, ObneroCasingSystem);
        }

        public int GetBoardCount()
        {
            // A null list and an empty list both give -1 rather than 0.
            List<double> thicknesses = GetThicknesses();
            if(thicknesses == null || thicknesses.Count == 0)
            {
                return -1;
            }

            return thicknesses.Count;
        }
    }
}
