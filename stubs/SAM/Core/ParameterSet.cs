// Stand-in for SAM.Core.ParameterSet (SAM, which no registry serves): named values that round-trip to JSON.
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace SAM.Core
{
    public class ParameterSet : IJSAMObject
    {
        private Guid guid;
        private string name;
        private Dictionary<string, object> dictionary = new Dictionary<string, object>();

        public ParameterSet(Guid guid, string name)
        {
            this.guid = guid;
            this.name = name;
        }

        public ParameterSet(JObject jObject)
        {
            FromJObject(jObject);
        }

        public List<string> Names
        {
            get
            {
                return new List<string>(dictionary.Keys);
            }
        }

        public bool Add(string name)
        {
            return Add(name, (object)null);
        }

        public bool Add(string name, double value)
        {
            return Add(name, (object)value);
        }

        public bool Add(string name, int value)
        {
            return Add(name, (object)value);
        }

        public bool Add(string name, bool value)
        {
            return Add(name, (object)value);
        }

        public bool Add(string name, string value)
        {
            return Add(name, (object)value);
        }

        private bool Add(string name, object value)
        {
            if (name == null)
                return false;

            dictionary[name] = value;
            return true;
        }

        public bool Contains(string name)
        {
            return name != null && dictionary.ContainsKey(name);
        }

        public object ToObject(string name)
        {
            if (!Contains(name))
                return null;

            return dictionary[name];
        }

        public bool FromJObject(JObject jObject)
        {
            if (jObject == null)
                return false;

            guid = jObject.Value<string>("Guid") is string guid_String ? Guid.Parse(guid_String) : Guid.Empty;
            name = jObject.Value<string>("Name");
            dictionary.Clear();
            if (jObject.Value<JObject>("Parameters") is JObject parameters)
            {
                foreach (JProperty jProperty in parameters.Properties())
                    dictionary[jProperty.Name] = (jProperty.Value as JValue)?.Value;
            }

            return true;
        }

        public JObject ToJObject()
        {
            JObject parameters = new JObject();
            foreach (KeyValuePair<string, object> keyValuePair in dictionary)
                parameters.Add(keyValuePair.Key, new JValue(keyValuePair.Value));

            return new JObject(new JProperty("Guid", guid.ToString()), new JProperty("Name", name), new JProperty("Parameters", parameters));
        }
    }
}
