/*
 * Casing system tied to one profile family, holding section factors keyed by side count and
 * structural protection type. The main constructor keeps only valid, non-null factors and the
 * first one per key, copying each; lookups return NaN or null when no factor fits, and sides must
 * lie between 1 and 4. ToJObject and FromJObject add the family and factor list on top of the base
 * system's JSON.
 */
using Newtonsoft.Json.Linq;
using SAM.Core;
using System;
using System.Collections.Generic;

namespace Melbetia.Core.Obnero
{
    public class ObneroCasingSystem : ObneroSystem
    {
        private ObneroProfileFamily obneroProfileFamily;
        /// <summary>
        /// Null when constructed without factors or copied from a system that had none; otherwise
        /// holds copies, not the caller's objects.
        /// </summary>
        private List<ObneroSectionFactor> obneroSectionFactors;

        public ObneroCasingSystem(ObneroCasingSystem obneroCasingSystem) : base(obneroCasingSystem)
        {
            if (obneroCasingSystem != null)
            {
                obneroProfileFamily = obneroCasingSystem.obneroProfileFamily;
                // Each factor is copied, so the two systems do not share factor objects.
                obneroSectionFactors = obneroCasingSystem.obneroSectionFactors?.ConvertAll(x => new ObneroSectionFactor(x));
            }
        }

        public ObneroCasingSystem(JObject jObject) : base(jObject)
        {

        }

        public ObneroCasingSystem(ObneroProfileFamily obneroProfileFamily, string id, string uniqueName, string name, string description, IEnumerable<ObneroSectionFactor> obneroSectionFactors) : base(ObneroSystemType.Undefined, id, uniqueName, name, description)
        {
            this.obneroProfileFamily = obneroProfileFamily;

            if(obneroSectionFactors != null)
            {
                this.obneroSectionFactors = new List<ObneroSectionFactor>();
                foreach(ObneroSectionFactor obneroSectionFactor in obneroSectionFactors)
                {
                    if(obneroSectionFactor == null || !obneroSectionFactor.IsValid())
                    {
                        continue;
                    }

                    // For duplicate (Sides, protection type) pairs the first valid factor is kept
                    // and later ones are dropped.
                    int index = this.obneroSectionFactors.FindIndex(x => x.Sides == obneroSectionFactor.Sides && x.ObneroStructuralProtectionType == obneroSectionFactor.ObneroStructuralProtectionType);
                    if(index == -1)
                    {
                        this.obneroSectionFactors.Add(new ObneroSectionFactor(obneroSectionFactor));
                    }
                }
            }
        }

        public ObneroProfileFamily ObneroProfileFamily
        {
            get
            {
                return obneroProfileFamily;
            }
        }

        public double GetSectionFactor(ObneroStructuralProtectionType obneroStructuralProtectionType, int sides)
        {
            // NaN means no answer: no factors at all, sides outside 1 to 4 (e.g. 0 or 5), or no
            // factor for that protection type and side count.
            if (obneroSectionFactors == null || obneroSectionFactors.Count == 0)
            {
                return double.NaN;
            }

            if(sides > 4 || sides < 1)
            { 
                return double.NaN;
            }

            int index = obneroSectionFactors.FindIndex(x => x.ObneroStructuralProtectionType == obneroStructuralProtectionType && x.Sides == sides);
            if(index == -1)
            {
                return double.NaN;
            }

            return obneroSectionFactors[index].Value;
        }

        public Range<double> GetSectionFactorRange(int sides)
        {
            if (obneroSectionFactors == null || obneroSectionFactors.Count == 0)
            {
                return null;
            }

            if(sides > 4 || sides < 1)
            {
                return null;
            }

            // Gathers the values for this side count across every protection type and builds the
            // range from them; null when there are none.
            List<ObneroSectionFactor> obneroSectionFactors_Temp = obneroSectionFactors.FindAll(x => x.Sides == sides);
            if(obneroSectionFactors_Temp == null || obneroSectionFactors_Temp.Count == 0)
            {
                return null;
            }

            return new Range<double>(obneroSectionFactors_Temp.ConvertAll(x => x.Value));
        }

        public override JObject ToJObject()
        {
            JObject jObject = base.ToJObject();
            if (jObject == null)
            {
                return jObject;
            }

            jObject.Add("ObneroProfileFamily", obneroProfileFamily.ToString());
            // The ObneroSectionFactors key is written only when the list exists, and factors that
            // serialize to null are left out of the array.
            if(obneroSectionFactors != null)
            {
                JArray jArray = new JArray();
                foreach(ObneroSectionFactor obneroSectionFactor in obneroSectionFactors)
                {
                    JObject jObject_Temp = obneroSectionFactor?.ToJObject();
                    
                    if(jObject_Temp == null)
                    {
                        continue;
                    }

                    jArray.Add(jObject_Temp);
                }

                jObject.Add("ObneroSectionFactors", jArray);
            }

            return jObject;
        }

        public override bool FromJObject(JObject jObject)
        {
            if (!base.FromJObject(jObject))
            {
                return false;
            }

            // A missing key leaves the current value untouched; a present factor array replaces
            // the whole list.
            if (jObject.ContainsKey("ObneroProfileFamily"))
            {
                obneroProfileFamily = SAM.Core.Query.Enum<ObneroProfileFamily>(jObject.Value<string>("ObneroProfileFamily"));
            }

            if (jObject.ContainsKey("ObneroSectionFactors"))
            {
                obneroSectionFactors = new List<ObneroSectionFactor>();
                JArray jArray = jObject.Value<JArray>("ObneroSectionFactors");
                foreach(JObject jObject_Temp in jArray)
                {
                    if(jObject_Temp == null)
                    {
                        continue;
                    }

                    // Factors read here do not go through IsValid or the duplicate check that the
                    // main constructor applies.
                    obneroSectionFactors.Add(new ObneroSectionFactor(jObject_Temp));
                }
            }

            return true;
        }
    }
}
