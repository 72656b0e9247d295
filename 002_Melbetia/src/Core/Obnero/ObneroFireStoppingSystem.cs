/*
 * Holds the data of one fire-stopping system and moves it to and from a JObject. The main
 * constructor fixes the system type to FireStopping and copies the market list. The copy
 * constructor duplicates another instance field by field, and every property is read-only, with
 * the market list handed out as a fresh copy. FromJObject lets the base class read its part first
 * and then overwrites only the fields whose keys are present. ToJObject starts from the base
 * object and leaves out values that are Undefined, NaN, negative or null, so an omitted key means
 * the reader keeps what it already has.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;

namespace Melbetia.Core.Obnero
{
    /// <summary>
    /// A fire-stopping system and its limits: wall or floor type and minimum thickness, fire
    /// resistance, product type, markets, penetrating material, and the pipe diameter and
    /// wall-thickness ranges it covers. It round-trips through JSON on top of the base
    /// ObneroSystem fields.
    /// </summary>
    public class ObneroFireStoppingSystem: ObneroSystem
    {
        private ObneroSystemCompartmentationType obneroSystemCompartmentationType;

        /// <summary>
        /// Minimum wall or floor thickness. In JSON it is stored under the key
        /// "CompartmentationThickness", not under the field's own name.
        /// </summary>
        private double compartmentationThicknessMin;
        /// <summary>
        /// Written to JSON only when zero or more, so a negative value acts as "not set" and is
        /// dropped on save.
        /// </summary>
        private int fireResistance;

        private ObneroSystemPenetrationProductType obneroSystemPenetrationProductType;

        /// <summary>
        /// Null and empty mean different things here: null is left out of JSON, while an empty list
        /// is written as an empty array.
        /// </summary>
        private List<ObneroMarket> obneroMarkets;

        private ObneroSystemPenetrationMaterial obneroSystemPenetrationMaterial;

        private double productDiameter;
        private double pipeDiameterMin;
        private double pipeDiameterMax;

        private double pipeWallThicknessMin;
        private double pipeWallThicknessMax;

        private string insulationType;

        public ObneroFireStoppingSystem(string id, string uniqueName, string name, string description, ObneroSystemCompartmentationType obneroSystemCompartmentationType, double compartmentationThicknessMin, int fireResistance, ObneroSystemPenetrationProductType obneroSystemPenetrationProductType, IEnumerable<ObneroMarket> obneroMarkets, ObneroSystemPenetrationMaterial obneroSystemPenetrationMaterial, double productDiameter, double pipeDiameterMin, double pipeDiameterMax, double pipeWallThicknessMin, double pipeWallThicknessMax, string insulationType)
          : base(ObneroSystemType.FireStopping, id, uniqueName, name, description)
        {
            this.obneroSystemCompartmentationType = obneroSystemCompartmentationType;
            this.compartmentationThicknessMin = compartmentationThicknessMin;
            this.fireResistance = fireResistance;
            this.obneroSystemPenetrationProductType = obneroSystemPenetrationProductType;
            // ToList takes a private copy, so later changes to the caller's collection do not
            // reach this system.
            this.obneroMarkets = obneroMarkets == null ? null : obneroMarkets.ToList();
            this.obneroSystemPenetrationMaterial = obneroSystemPenetrationMaterial;
            this.productDiameter = productDiameter;
            this.pipeDiameterMin = pipeDiameterMin;
            this.pipeDiameterMax = pipeDiameterMax;
            this.pipeWallThicknessMin = pipeWallThicknessMin;
            this.pipeWallThicknessMax = pipeWallThicknessMax;
            this.insulationType = insulationType;
        }

        public ObneroFireStoppingSystem(JObject jObject) : base(jObject)
        {

        }

        public ObneroFireStoppingSystem(ObneroFireStoppingSystem obneroFireStoppingSystem)
          : base(obneroFireStoppingSystem)
        {
            // A null source leaves every field at its default, which is 0 for numbers and enums
            // and null for the string and the list. The null is also passed on to the base copy
            // constructor.
            if(obneroFireStoppingSystem != null)
            {
                obneroSystemCompartmentationType = obneroFireStoppingSystem.obneroSystemCompartmentationType;
                compartmentationThicknessMin = obneroFireStoppingSystem.compartmentationThicknessMin;
                fireResistance = obneroFireStoppingSystem.fireResistance;
                obneroSystemPenetrationProductType = obneroFireStoppingSystem.obneroSystemPenetrationProductType;
                // The market list is copied rather than shared, so the two instances can change
                // independently. The other fields are values or strings.
                obneroMarkets = obneroFireStoppingSystem.obneroMarkets == null ? null : obneroFireStoppingSystem.obneroMarkets.ToList();
                obneroSystemPenetrationMaterial = obneroFireStoppingSystem.obneroSystemPenetrationMaterial;
                productDiameter = obneroFireStoppingSystem.productDiameter;
                pipeDiameterMin = obneroFireStoppingSystem.pipeDiameterMin;
                pipeDiameterMax = obneroFireStoppingSystem.pipeDiameterMax;
                pipeWallThicknessMin = obneroFireStoppingSystem.pipeWallThicknessMin;
                pipeWallThicknessMax = obneroFireStoppingSystem.pipeWallThicknessMax;
                insulationType = obneroFireStoppingSystem.insulationType;
            }
        }

        public List<ObneroMarket> ObneroMarkets
        {
            get
            {
                // Each call returns a new list, so callers can modify it without changing the
                // system. A null list stays null.
                return obneroMarkets == null ? null : new List<ObneroMarket>(obneroMarkets);
            }
        }

        public string InsulationType
        {
            get
            {
                return insulationType;
            }
        }

        public double CompartmentationThicknessMin
        {
            get
            {
                return compartmentationThicknessMin;
            }
        }


        public double PipeWallThicknessMin
        {
            get
            {
                return pipeWallThicknessMin;
            }
        }

        public double PipeWallThicknessMax
        {
            get
            {
                return pipeWallThicknessMax;
            }
        }

        public double PipeDiameterMax
        {
            get
            {
                return pipeDiameterMax;
            }
        }

        public double PipeDiameterMin
        {
            get
            {
                return pipeDiameterMin;
            }
        }

        public ObneroSystemCompartmentationType ObneroSystemCompartmentationType
        {
            get
            {
                return obneroSystemCompartmentationType;
            }
        }

        public ObneroSystemPenetrationMaterial ObneroSystemPenetrationMaterial
        {
            get
            {
                return obneroSystemPenetrationMaterial;
            }
        }

        public ObneroSystemPenetrationProductType ObneroSystemPenetrationProductType
        {
            get
            {
                return obneroSystemPenetrationProductType;
            }
        }

        public int FireResistance
        {
            get
            {
                return fireResistance;
            }
        }


        /// <summary>
        /// Returns false when the base part cannot be read, and then reads none of the keys below.
        /// Each key is optional: a missing key keeps the current value, so calling this on an
        /// already filled instance merges the JSON into it.
        /// </summary>
        public bool FromJObject(JObject jObject)
        {
            if(!base.FromJObject(jObject))
            {
                return false;
            }

            if(jObject.ContainsKey("ObneroSystemCompartmentationType"))
            {
                // Enum values are stored by name, written with ToString in ToJObject, and turned
                // back into the enum through SAM.Core.Query.Enum.
                obneroSystemCompartmentationType = SAM.Core.Query.Enum<ObneroSystemCompartmentationType>(jObject.Value<string>("ObneroSystemCompartmentationType"));
            }
            if(jObject.ContainsKey("CompartmentationThickness"))
            {
                // Read from "CompartmentationThickness", which is the key ToJObject writes for
                // this field.
                compartmentationThicknessMin = jObject.Value<double>("CompartmentationThickness");
            }

            if(jObject.ContainsKey("FireResistance"))
            {
                fireResistance = jObject.Value<int>("FireResistance");
            }

            if(jObject.ContainsKey("ObneroSystemPenetrationProductType"))
            {
                obneroSystemPenetrationProductType = SAM.Core.Query.Enum<ObneroSystemPenetrationProductType>(jObject.Value<string>("ObneroSystemPenetrationProductType"));
            }

            if(jObject.ContainsKey("ObneroMarkets"))
            {
                JArray jArray = jObject.Value<JArray>("ObneroMarkets");
                if(jArray != null)
                {
                    // A present array replaces the whole list instead of merging with it. An array
                    // with no string items leaves an empty list.
                    obneroMarkets = new List<ObneroMarket>();
                    foreach (JToken jToken in jArray)
                    {
                        // Non-string tokens such as numbers or nested objects are skipped, so only
                        // market names stored as text are parsed.
                        if (jToken.Type != JTokenType.String)
                        {
                            continue;
                        }

                        obneroMarkets.Add(SAM.Core.Query.Enum<ObneroMarket>(jToken.Value<string>()));
                    }
                }
            }

            if(jObject.ContainsKey("ObneroSystemPenetrationMaterial"))
            {
                obneroSystemPenetrationMaterial = SAM.Core.Query.Enum<ObneroSystemPenetrationMaterial>(jObject.Value<string>("ObneroSystemPenetrationMaterial"));
            }

            if(jObject.ContainsKey("ProductDiameter"))
            {
                productDiameter = jObject.Value<double>("ProductDiameter");
            }

            // Max and min are read independently. A JSON object holding only one of them leaves
            // the other at its current value.
            if(jObject.ContainsKey("PipeDiameterMax"))
            {
                pipeDiameterMax = jObject.Value<double>("PipeDiameterMax");
            }

            if(jObject.ContainsKey("PipeDiameterMin"))
            {
                pipeDiameterMin = jObject.Value<double>("PipeDiameterMin");
            }

            if(jObject.ContainsKey("PipeWallThicknessMin"))
            {
                pipeWallThicknessMin = jObject.Value<double>("PipeWallThicknessMin");
            }
            
            if(jObject.ContainsKey("PipeWallThicknessMax"))
            {
                pipeWallThicknessMax = jObject.Value<double>("PipeWallThicknessMax");
            }

            return true;
        }

        /// <summary>
        /// Builds on the base JObject and adds this class's keys. A null from the base makes the
        /// whole result null.
        /// </summary>
        public JObject ToJObject()
        {
            JObject jObject = base.ToJObject();
            if (jObject == null)
            {
                return null;
            }

            // Undefined is omitted. JObject.Add throws when a property of that name already
            // exists, so none of the keys added from here on may already be written by the base
            // ToJObject.
            if(obneroSystemCompartmentationType != ObneroSystemCompartmentationType.Undefined)
            {
                jObject.Add("ObneroSystemCompartmentationType", obneroSystemCompartmentationType.ToString());
            }

            // NaN marks an unset measure and is omitted. Every other double, including 0 and
            // negatives, is written.
            if(  !double.IsNaN(compartmentationThicknessMin))
            {
                jObject.Add("CompartmentationThickness", compartmentationThicknessMin);
            }

            // For example, 60 and 0 are written, while -1 is omitted.
            if(fireResistance >= 0)
            {
                jObject.Add("FireResistance", fireResistance);
            }

            // Markets are written as their enum names in list order. An empty list still produces
            // an empty array.
            if (obneroMarkets != null)
            {
                JArray jArray = new JArray();
                foreach (ObneroMarket obneroMarket in obneroMarkets)
                {
                    jArray.Add(obneroMarket.ToString());
                }
                jObject.Add("ObneroMarkets", jArray);
            }

            if (obneroSystemPenetrationMaterial != ObneroSystemPenetrationMaterial.Undefined)
            {
                jObject.Add("ObneroSystemPenetrationMaterial", obneroSystemPenetrationMaterial.ToString());
            }

            if(!double.IsNaN(productDiameter))
            {
                jObject.Add("ProductDiameter", productDiameter);
            }

            if(!double.IsNaN(pipeDiameterMin))
            {
                jObject.Add("PipeDiameterMin", pipeDiameterMin);
            }

            if(!double.IsNaN(pipeDiameterMax))
            {
                jObject.Add("PipeDiameterMax", pipeDiameterMax);
            }

            if(!double.IsNaN(pipeWallThicknessMin))
            {
                jObject.Add("PipeWallThicknessMin", pipeWallThicknessMin);
            }
            
            if(!double.IsNaN(pipeWallThicknessMax))
            {
                jObject.Add("PipeWallThicknessMax", pipeWallThicknessMax);
            }

            return jObject;
        }
    }

}
