/*
 * Holds a building type as a name plus an optional sub-name, and converts it to and from a JObject
 * for the SAM.Core object model. Equality, hashing and both operators compare the two strings, so
 * instances with equal values act as one key in dictionaries such as the one in
 * FentedorBuildingTypeManager. ToJObject writes only non-null fields and FromJObject reads only
 * keys that are present, so a null field stays null after a round trip.
 */
using Newtonsoft.Json.Linq;
using SAM.Core;
using System;

namespace Melbetia.Core.Fentedor
{
    public class FentedorBuildingType : IJSAMObject
    {
        private string name;
        private string subName;

        public FentedorBuildingType(string name, string subName)
        {
            this.name = name;
            this.subName = subName;
        }

        public FentedorBuildingType(string name)
        {
            this.name = name;
            this.subName = null;
        }

        public FentedorBuildingType(FentedorBuildingType fentedorBuildingType)
        {
            // A null source leaves both fields null rather than throwing.
            if(fentedorBuildingType != null)
            {
                name = fentedorBuildingType.name;
                subName = fentedorBuildingType.subName;
            }
        }

        public FentedorBuildingType(JObject jObject)
        {
            // A null jObject or absent keys leave the fields at null.
            FromJObject(jObject);
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        public string SubName
        {
            get
            {
                return subName;
            }
        }

        public bool FromJObject(JObject jObject)
        {
            if (jObject == null)
            {
                return false;
            }

            // A missing key leaves the current value untouched, so on an existing instance only
            // the fields present are updated.
            if(jObject.ContainsKey("Name"))
            {
                name = jObject.Value<string>("Name");
            }

            if (jObject.ContainsKey("SubName"))
            {
                subName = jObject.Value<string>("SubName");
            }

            return true;
        }

        public JObject ToJObject()
        {
            JObject jObject = new JObject();
            jObject.Add("_type", SAM.Core.Query.FullTypeName(this));

            if (name != null)
            {
                jObject.Add("Name", name);
            }

            if (subName != null)
            {
                jObject.Add("SubName", subName);
            }

            return jObject;
        }

        public override bool Equals(object @object)
        {
            // Requires the exact same runtime type, so a derived instance never equals a base one
            // even with the same strings.
            if(@object == null || (!GetType().Equals(@object.GetType())))
            {
                return false;
            }

            FentedorBuildingType fentedorBuildingType = (FentedorBuildingType)@object;
            return name == fentedorBuildingType.name && subName == fentedorBuildingType.subName;
        }

        public override int GetHashCode()
        {
            // The tuple hash accepts nulls and uses the same two fields as Equals, so equal values
            // always give equal hashes.
            return (name, subName).GetHashCode();
        }

        public static bool operator ==(FentedorBuildingType fentedorBuildingType_1, FentedorBuildingType fentedorBuildingType_2)
        {
            // Casting to object forces a reference check so this operator does not call itself;
            // two nulls are equal.
            if((object)fentedorBuildingType_1 == null)
            {
                return (object)fentedorBuildingType_2 == null;
            }

            if((object)fentedorBuildingType_2 == null)
            {
                return false;
            }

            // No runtime type check here, unlike Equals. String == is ordinal and case-sensitive,
            // so ("Office", null) differs from ("office", null).
            return fentedorBuildingType_1.name == fentedorBuildingType_2.name && fentedorBuildingType_1.subName == fentedorBuildingType_2.subName;
        }

        public static bool operator !=(FentedorBuildingType fentedorBuildingType_1, FentedorBuildingType fentedorBuildingType_2)
        {
            return !(fentedorBuildingType_1 == fentedorBuildingType_2);
        }
    }
}
