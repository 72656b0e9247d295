/*
 * Describes a structural protection system: a product, an accepted section factor range, a
 * critical temperature, board thicknesses, the profile shapes and usages it covers, and a fire
 * performance, all on top of the ObneroSystem base. IsValid checks whether a casing fits the
 * range, using a section factor that Query.SectionFactor computes for this product. A second
 * IsValid overload checks whether the system meets a requested fire performance. Lists are copied
 * on the way in and on the way out, so callers never share them with the instance. ToJObject and
 * FromJObject use the same keys, and a list key read from JSON replaces the whole list.
 */
using Newtonsoft.Json.Linq;
using SAM.Core;
using System;
using System.Collections.Generic;

namespace Melbetia.Core.Obnero
{
    public class ObneroStructuralProtectionSystem : ObneroSystem
    {
        private ObneroStructuralProtectionProduct obneroStructuralProtectionProduct;
        /// <summary>
        /// Both bounds are inclusive and are used by InRange and IsValid; a NaN in either bound
        /// makes both methods return false.
        /// </summary>
        private double sectionFactor_Min;
        private double sectionFactor_Max;
        private double criticalTemperature;
        /// <summary>
        /// These lists are private and exposed only as a copy (Thicknesses) or through a membership
        /// test (Contains).
        /// </summary>
        private List<double> thicknesses;
        private List<ObneroProfileShape> obneroProfileShapes;
        private List<ObneroStructuralProtectionUsage> obneroStructuralProtectionUsages;
        private ObneroFirePerformance obneroFirePerformance;

        /// <summary>
        /// The lists are copied, so later changes to the copy's lists do not reach the source. A
        /// null source leaves these fields at their defaults after the base copy.
        /// </summary>
        public ObneroStructuralProtectionSystem(ObneroStructuralProtectionSystem obneroStructuralProtectionSystem) : base(obneroStructuralProtectionSystem)
        {
            if(obneroStructuralProtectionSystem != null)
            {
                obneroStructuralProtectionProduct = obneroStructuralProtectionSystem.obneroStructuralProtectionProduct;
                sectionFactor_Min = obneroStructuralProtectionSystem.sectionFactor_Min;
                sectionFactor_Max = obneroStructuralProtectionSystem.sectionFactor_Max;
                criticalTemperature = obneroStructuralProtectionSystem.criticalTemperature;
                thicknesses = obneroStructuralProtectionSystem.thicknesses == null ? null : new List<double>(obneroStructuralProtectionSystem.thicknesses);
                obneroProfileShapes = obneroStructuralProtectionSystem.obneroProfileShapes == null ? null : new List<ObneroProfileShape>(obneroStructuralProtectionSystem.obneroProfileShapes);
                obneroStructuralProtectionUsages = obneroStructuralProtectionSystem.obneroStructuralProtectionUsages == null ? null : new List<ObneroStructuralProtectionUsage>(obneroStructuralProtectionSystem.obneroStructuralProtectionUsages);
                obneroFirePerformance = obneroStructuralProtectionSystem.obneroFirePerformance;
            }
        }

        public ObneroStructuralProtectionSystem(JObject jObject) : base(jObject)
        {
        }

        /// <summary>
        /// Each sequence is copied into a new list. A null argument stays null rather than becoming
        /// empty, and ToJObject treats null differently from an empty list.
        /// </summary>
        public ObneroStructuralProtectionSystem(ObneroStructuralProtectionProduct obneroStructuralProtectionProduct, string id, string uniqueName, string name, string description, double sectionFactor_Min, double sectionFactor_Max, double criticalTemperature, IEnumerable<double> thicknesses, IEnumerable<ObneroProfileShape> obneroProfileShapes, IEnumerable<ObneroStructuralProtectionUsage> obneroStructuralProtectionUsages, ObneroFirePerformance obneroFirePerformance)
            : base(Core.Obnero.ObneroSystemType.StructuralProtection, id, uniqueName, name, description)
        {
            this.obneroStructuralProtectionProduct = obneroStructuralProtectionProduct;
            this.sectionFactor_Min = sectionFactor_Min;
            this.sectionFactor_Max = sectionFactor_Max;
            this.criticalTemperature = criticalTemperature;
            this.thicknesses = thicknesses == null ? null : new List<double>(thicknesses);
            this.obneroProfileShapes = obneroProfileShapes == null ? null : new List<ObneroProfileShape>(obneroProfileShapes);
            this.obneroStructuralProtectionUsages = obneroStructuralProtectionUsages == null ? null : new List<ObneroStructuralProtectionUsage>(obneroStructuralProtectionUsages);
            this.obneroFirePerformance = obneroFirePerformance;
        }

        public ObneroStructuralProtectionProduct ObneroStructuralProtectionProduct
        {
            get
            {
                return obneroStructuralProtectionProduct;
            }
        }

        public double CriticalTempearature
        {
            get
            {
                return criticalTemperature;
            }
        }

        public List<double> Thicknesses
        {
            get
            {
                // Returns a new list on each call, so editing it changes nothing in the system; a
                // null list stays null.
                return thicknesses == null ? null : new List<double>(thicknesses);
            }
        }

        public bool Contains(ObneroProfileShape obneroProfileShape)
        {
            // A null list and an empty list both mean the shape is not covered.
            if(obneroProfileShapes == null || obneroProfileShapes.Count == 0)
            {
                return false;
            }

            return obneroProfileShapes.Contains(obneroProfileShape);
        }

        /// <summary>
        /// Follows the same null-or-empty rule as the shape overload.
        /// </summary>
        public bool Contains(ObneroStructuralProtectionUsage obneroStructuralProtectionUsage)
        {
            if (obneroStructuralProtectionUsages == null || obneroStructuralProtectionUsages.Count == 0)
            {
                return false;
            }

            return obneroStructuralProtectionUsages.Contains(obneroStructuralProtectionUsage);
        }

        /// <summary>
        /// Both bounds are inclusive: with a range of 40 to 300, both 40 and 300 are in range and
        /// 300.1 is not. Unlike IsValid, this method does not check the product.
        /// </summary>
        public bool InRange(double sectionFactor)
        {
            if(double.IsNaN(sectionFactor) || double.IsNaN(sectionFactor_Max) || double.IsNaN(sectionFactor_Min))
            {
                return false;
            }

            return sectionFactor >= sectionFactor_Min && sectionFactor <= sectionFactor_Max;
        }

        public bool IsValid(ObneroCasingSystem obneroCasingSystem, ObneroCasingInstance obneroCasingInstance)
        {
            // A system with no range or with an Undefined product never validates, whatever the
            // casing.
            if (double.IsNaN(sectionFactor_Min) || double.IsNaN(sectionFactor_Max) || obneroStructuralProtectionProduct == ObneroStructuralProtectionProduct.Undefined)
            {
                return false;
            }

            // The casing pair is checked only after the system's own range and product.
            if(obneroCasingSystem == null || obneroCasingInstance == null)
            {
                return false;
            }

            // A NaN factor is rejected here before the comparison, which would also return false
            // for NaN.
            double sectionFactor = Core.Obnero.Query.SectionFactor(obneroCasingSystem, obneroCasingInstance, obneroStructuralProtectionProduct);
            if(double.IsNaN(sectionFactor))
            {
                return false;
            }

            // Only for Promatect_XS is the factor rounded before comparing. Convert.ToInt32 rounds
            // half to even, so with a maximum of 300, both 300.4 and 300.5 become 300 and pass,
            // while 301.5 becomes 302 and fails. A factor beyond the int range throws
            // OverflowException.
            if (obneroStructuralProtectionProduct == ObneroStructuralProtectionProduct.Promatect_XS)
            {
                sectionFactor = System.Convert.ToInt32(sectionFactor);
            }

            return sectionFactor >= sectionFactor_Min && sectionFactor <= sectionFactor_Max;
        }

        public bool IsValid(ObneroFirePerformance obneroFirePerformance)
        {
            // An Undefined request accepts any system, even one whose own fire performance is
            // Undefined. Any other request needs the system to have a defined value.
            if(obneroFirePerformance == ObneroFirePerformance.Undefined)
            {
                return true;
            }

            if(this.obneroFirePerformance == ObneroFirePerformance.Undefined)
            {
                return false;
            }

            // Query.FirePreformance maps both performances to numbers, and the system passes when
            // its number is at least the requested one, so equal values pass.
            double value_x_1 = Core.Obnero.Query.FirePreformance(this.obneroFirePerformance);
            double value_x_2 = Core.Obnero.Query.FirePreformance(obneroFirePerformance);
            return value_x_1 >= value_x_2;
        }

        public override JObject ToJObject()
        {
            JObject result = base.ToJObject();

            if(result == null)
            {
                return result;
            }

            // The product and fire performance are written even when Undefined, while NaN numbers
            // are left out.
            result.Add("ObneroStructuralProtectionProduct", obneroStructuralProtectionProduct.ToString());
            if (!double.IsNaN(sectionFactor_Min))
            {
                result.Add("SectionFactor_Min", sectionFactor_Min);
            }

            if (!double.IsNaN(sectionFactor_Max))
            {
                result.Add("SectionFactor_Max", sectionFactor_Max);
            }

            if (!double.IsNaN(criticalTemperature))
            {
                result.Add("CriticalTemperature", criticalTemperature);
            }

            // A null list is left out, while an empty list is written as an empty array that
            // FromJObject reads back as an empty list.
            if (thicknesses != null)
            {
                JArray jArray = new JArray();
                foreach (double thickness in thicknesses)
                {
                    jArray.Add(thickness);
                }

                result.Add("Thicknesses", jArray);
            }

            if(obneroProfileShapes != null)
            {
                JArray jArray = new JArray();
                foreach (ObneroProfileShape obneroProfileShape in obneroProfileShapes)
                {
                    jArray.Add(obneroProfileShape.ToString());
                }

                result.Add("ObneroProfileShapes", jArray);
            }

            if(obneroStructuralProtectionUsages != null)
            {
                JArray jArray = new JArray();
                foreach(ObneroStructuralProtectionUsage obneroStructuralProtectionUsage in obneroStructuralProtectionUsages)
                {
                    jArray.Add(obneroStructuralProtectionUsage.ToString());
                }

                result.Add("ObneroStructuralProtectionUsages", jArray);
            }

            result.Add("ObneroFirePerformance", obneroFirePerformance.ToString());

            return result;
        }

        /// <summary>
        /// Only keys that are present overwrite fields; there is no reset to defaults as in
        /// ObneroSectionFactor.
        /// </summary>
        public override bool FromJObject(JObject jObject)
        {
            // No key is read unless the base call succeeds.
            if (!base.FromJObject(jObject))
            {
                return false;
            }

            if (jObject.ContainsKey("ObneroStructuralProtectionProduct"))
            {
                obneroStructuralProtectionProduct = SAM.Core.Query.Enum<ObneroStructuralProtectionProduct>(jObject.Value<string>("ObneroStructuralProtectionProduct"));
            }
            
            if (jObject.ContainsKey("SectionFactor_Min"))
            {
                sectionFactor_Min = jObject.Value<double>("SectionFactor_Min");
            }

            if (jObject.ContainsKey("SectionFactor_Max"))
            {
                sectionFactor_Max = jObject.Value<double>("SectionFactor_Max");
            }

            if (jObject.ContainsKey("CriticalTemperature"))
            {
                criticalTemperature = jObject.Value<double>("CriticalTemperature");
            }

            if (jObject.ContainsKey("ObneroStructuralProtectionUsages"))
            {
                // A list key that is present replaces the whole list rather than adding to it, and
                // each string entry is converted by Query.Enum for its type.
                obneroStructuralProtectionUsages = new List<ObneroStructuralProtectionUsage>();
                JArray jArray = jObject.Value<JArray>("ObneroStructuralProtectionUsages");
                foreach (JToken jToken in jArray)
                {
                    string value = (string)jToken;
                    obneroStructuralProtectionUsages.Add(SAM.Core.Query.Enum<ObneroStructuralProtectionUsage>(value));
                }
            }

            if (jObject.ContainsKey("ObneroProfileShapes"))
            {
                obneroProfileShapes = new List<ObneroProfileShape>();
                JArray jArray = jObject.Value<JArray>("ObneroProfileShapes");
                foreach (JToken jToken in jArray)
                {
                    string value = (string)jToken;
                    obneroProfileShapes.Add(SAM.Core.Query.Enum<ObneroProfileShape>(value));
                }
            }

            // Entries keep their order from the JSON, which is the order Thicknesses later
            // returns.
            if (jObject.ContainsKey("Thicknesses"))
            {
                thicknesses = new List<double>();
                JArray jArray = jObject.Value<JArray>("Thicknesses");
                foreach (JToken jToken in jArray)
                {
                    double value = (double)jToken;
                    thicknesses.Add(value);
                }
            }

            if (jObject.ContainsKey("ObneroFirePerformance"))
            {
                obneroFirePerformance = SAM.Core.Query.Enum<ObneroFirePerformance>(jObject.Value<string>("ObneroFirePerformance"));
            }

            return true;
        }
    }
}
