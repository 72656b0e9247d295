/*
 * Holds an id, a name and a loosely typed value, convertible to and from JSON. FromJObject turns a
 * JSON scalar back into a bool, int, double, string, DateTime or Guid according to its token type.
 * ToJObject writes the value through a dynamic Add, so the token type follows the value's runtime
 * type.
 */
using Newtonsoft.Json.Linq;
using SAM.Core;

namespace Melbetia.Core
{
    public class MelbetiaValue : IJSAMObject
    {
        private string id;
        private string name;
        /// <summary>
        /// Any object can be stored, but only the scalar types handled in FromJObject come back
        /// from JSON.
        /// </summary>
        private object value;

        public MelbetiaValue(string id, string name, object value)
        {
            this.id = id;
            this.name = name;
            this.value = value;
        }

        public MelbetiaValue(JObject jObject)
        {
            FromJObject(jObject);
        }

        public MelbetiaValue(MelbetiaValue melbetiaValue)
        {
            if (melbetiaValue == null)
                return;

            id = melbetiaValue.id;
            name = melbetiaValue.name;
            // The copy shares the same value object instead of cloning it.
            value = melbetiaValue.value;
        }

        public string Id
        {
            get
            {
                return id;
            }
        }

        public object Value
        {
            get
            {
                return value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        public bool FromJObject(JObject jObject)
        {

            if (jObject == null)
                return false;

            if (jObject.ContainsKey("Id"))
                id = jObject.Value<string>("Id");

            if (jObject.ContainsKey("Name"))
                name = jObject.Value<string>("Name");

            if (jObject.ContainsKey("Value"))
            {
                // The token stored under Value may be a JSON null token rather than null; its type
                // is not in the switch, so value stays unchanged.
                JToken jToken = jObject.GetValue("Value");
                if(jToken != null)
                {
                    switch (jToken.Type)
                    {
                        // These token types, and any not listed, leave value unchanged, which is
                        // null for a new instance.
                        case JTokenType.Array:
                        case JTokenType.Comment:
                        case JTokenType.Constructor:
                        case JTokenType.Object:
                        case JTokenType.Property:
                        case JTokenType.TimeSpan:
                        case JTokenType.Uri:
                            break;
                        case JTokenType.Boolean:
                            value = jToken.Value<bool>();
                            break;
                        case JTokenType.Integer:
                            // Integer tokens come back as int and floating ones as double, so 3
                            // and 3.0 read back as different types.
                            value = jToken.Value<int>();
                            break;
                        case JTokenType.Float:
                            value = jToken.Value<double>();
                            break;
                        case JTokenType.String:
                            value = jToken.Value<string>();
                            break;
                        case JTokenType.Date:
                            value = jToken.Value<System.DateTime>();
                            break;
                        case JTokenType.Guid:
                            value = jToken.Value<System.Guid>();
                            break;
                    }
                }
            }

            return true;
        }

        public JObject ToJObject()
        {
            JObject jObject = new JObject();
            jObject.Add("_type", SAM.Core.Query.FullTypeName(this));

            if (id != null)
                jObject.Add("Id", id);

            if (name != null)
                jObject.Add("Name", name);

            // The dynamic call lets the runtime choose the JObject.Add overload, converting the
            // value through JToken's implicit conversions.
            if (value != null)
                jObject.Add("Value", (dynamic)value);

            return jObject;
        }
    }
}
