/*
 * Records one occurrence of a system: a reference string, a unique name and an area, with JSON
 * conversion through FromJObject and ToJObject. Reading overwrites only fields whose keys are
 * present, and writing skips null strings and a NaN area. A round trip therefore keeps set values
 * and leaves the others at their defaults.
 */
using Newtonsoft.Json.Linq;
using SAM.Core;

namespace Melbetia.Core
{
    public class MelbetiaSystemInstance : IJSAMObject
    {
        private string reference;
        private string uniqueName;
        private double area;
        public MelbetiaSystemInstance(string reference, string uniqueName, double area)
        {
            this.reference = reference;
            this.uniqueName = uniqueName;
            this.area = area;
        }

        public MelbetiaSystemInstance(JObject jObject)
        {
            // A JObject without an Area key leaves area at 0, not NaN.
            FromJObject(jObject);
        }

        public MelbetiaSystemInstance(MelbetiaSystemInstance melbetiaSystemInstance)
        {
            // A null source leaves every field at its default, with area 0.
            if(melbetiaSystemInstance != null)
            {
                reference = melbetiaSystemInstance.reference;
                uniqueName = melbetiaSystemInstance.uniqueName;
                area = melbetiaSystemInstance.area;
            }
        }

        public string Reference
        {
            get
            {
                return reference;
            }
        }

        public string UniqueName
        {
            get
            {
                return uniqueName;
            }
        }

        public double Area
        {
            get
            {
                return area;
            }
        }

        public bool FromJObject(JObject jObject)
        {
            if (jObject == null)
                return false;

            if (jObject.ContainsKey("Reference"))
                reference = jObject.Value<string>("Reference");

            if (jObject.ContainsKey("UniqueName"))
                uniqueName = jObject.Value<string>("UniqueName");

            if (jObject.ContainsKey("Area"))
                area = jObject.Value<double>("Area");

            return true;
        }

        public JObject ToJObject()
        {
            JObject jObject = new JObject();
            // The _type entry holds the runtime type's full name, so a subclass writes its own
            // name.
            jObject.Add("_type", SAM.Core.Query.FullTypeName(this));

            if (reference != null)
                jObject.Add("Reference", reference);

            if (uniqueName != null)
                jObject.Add("UniqueName", uniqueName);

            // NaN is omitted, so reading it back gives 0 rather than NaN.
            if (! double.IsNaN(area))
                jObject.Add("Area", area);

            return jObject;
        }



    }
}
