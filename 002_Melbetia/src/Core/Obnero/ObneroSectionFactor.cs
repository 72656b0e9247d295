/*
 * Holds a section factor value together with a number of protected sides and an optional
 * protection type, and converts it to and from JSON. The defaults of -1 sides, NaN value and
 * Undefined type are what FromJObject gives for a missing key. ToJObject leaves out a NaN value
 * and an Undefined type, so writing and reading back keeps them.
 */
using Newtonsoft.Json.Linq;
using SAM.Core;
using System;

namespace Melbetia.Core.Obnero
{
    public class ObneroSectionFactor : IJSAMObject
    {
        public ObneroStructuralProtectionType ObneroStructuralProtectionType { get; private set; } = ObneroStructuralProtectionType.Undefined;

        public int Sides { get; private set; } = -1;

        public double Value { get; private set; } = double.NaN;

        /// <summary>
        /// A null source leaves every property at its default of -1, NaN and Undefined.
        /// </summary>
        public ObneroSectionFactor(ObneroSectionFactor obneroSectionFactor)
        {
            if (obneroSectionFactor != null)
            {
                ObneroStructuralProtectionType = obneroSectionFactor.ObneroStructuralProtectionType;
                Sides = obneroSectionFactor.Sides;
                Value = obneroSectionFactor.Value;
            }
        }

        public ObneroSectionFactor(JObject jObject)
        {
            FromJObject(jObject);
        }

        public ObneroSectionFactor(ObneroStructuralProtectionType obneroStructuralProtectionType, int sides, double value)
        {
            ObneroStructuralProtectionType = obneroStructuralProtectionType;
            Sides = sides;
            Value = value;
        }

        public ObneroSectionFactor(int sides, double value)
        {
            ObneroStructuralProtectionType = ObneroStructuralProtectionType.Undefined;
            Sides = sides;
            Value = value;
        }

        /// <summary>
        /// Accepts only 2, 3 or 4 sides with a numeric value. For example, Sides 1, Sides 5 and the
        /// default -1 all fail, and so does a NaN Value.
        /// </summary>
        public bool IsValid()
        {
            if(double.IsNaN(Value) || Sides > 4 || Sides <= 1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A null object returns false and keeps the current values. Otherwise each property is
        /// reset before it is read, so an absent key gives the default rather than the previous
        /// value.
        /// </summary>
        public bool FromJObject(JObject jObject)
        {
            if(jObject == null)
            {
                return false;
            }

            Sides = -1;
            if (jObject.ContainsKey("Sides"))
            {
                Sides = jObject.Value<int>("Sides");
            }

            Value = double.NaN;
            if (jObject.ContainsKey("Value"))
            {
                Value = jObject.Value<double>("Value");
            }

            ObneroStructuralProtectionType = ObneroStructuralProtectionType.Undefined;
            if(jObject.ContainsKey("ObneroStructuralProtectionType"))
            {
                ObneroStructuralProtectionType = SAM.Core.Query.Enum<ObneroStructuralProtectionType>(jObject.Value<string>("ObneroStructuralProtectionType"));
            }

            return true;
        }

        public JObject ToJObject()
        {
            JObject result = new JObject();
            result.Add("_type", SAM.Core.Query.FullTypeName(this));

            // Sides is written even when it holds the -1 default, unlike the other two properties.
            result.Add("Sides", Sides);
            if(!double.IsNaN(Value))
            {
                result.Add("Value", Value);
            }

            if (ObneroStructuralProtectionType != ObneroStructuralProtectionType.Undefined)
            {
                result.Add("ObneroStructuralProtectionType", ObneroStructuralProtectionType.ToString());
            }

            return result;
        }

    }
}
