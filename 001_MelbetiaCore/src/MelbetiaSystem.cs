using Newtonsoft.Json.Linq;
using SAM.Core;
using System;
using System.Collections.Generic;

namespace Melbetia.Core
{
    /// <summary>
    /// A named system record with id, unique name, name and description, plus an optional parameter
    /// set, convertible to and from JSON. The typed SetParameter overloads all route to one private
    /// method, which creates the set on first use. TryGetParameterValue returns a stored value
    /// directly when its type matches, otherwise it optionally converts it; GetParameterValue wraps
    /// that call with a default. FromJObject overwrites only fields whose keys are present, and
    /// ToJObject skips null fields.
    /// </summary>
    public class MelbetiaSystem : IJSAMObject
    {
        private string id;
        private string uniqueName;
        private string name;
        private string description;

        /// <summary>
        /// Null until the first SetParameter or a JSON ParameterSet, so readers must treat a null
        /// set as having no parameters.
        /// </summary>
        private ParameterSet parameterSet = null;

        public MelbetiaSystem(string id, string uniqueName, string name, string description)
        {
            this.id = id;
            this.uniqueName = uniqueName;
            this.name = name;
            this.description = description;
        }

        public MelbetiaSystem(JObject jObject)
        {
            FromJObject(jObject);
        }

        /// <summary>
        /// Only the four text fields are copied; the copy starts with no parameter set.
        /// </summary>
        public MelbetiaSystem(MelbetiaSystem melbetiaSystem)
        {
            if (melbetiaSystem == null)
                return;

            id = melbetiaSystem.id;
            uniqueName = melbetiaSystem.uniqueName;
            name = melbetiaSystem.name;
            description = melbetiaSystem.description;
        }

        public string Id
        {
            get
            {
                return id;
            }
        }

        public string UniqueName
        {
            get
            {
                return uniqueName;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        public IEnumerable<string> ParameterNames
        {
            get
            {
                // Null, not empty, when no parameter has been set.
                return parameterSet?.Names;
            }
        }

        public bool SetParameter(string name, double value)
        {
            return SetParameter(name, (object)value);
        }

        public bool SetParameter(string name, string value)
        {
            return SetParameter(name, (object)value);
        }

        public bool SetParameter(string name, int value)
        {
            return SetParameter(name, (object)value);
        }

        private bool SetParameter(string name, object value)
        {
            if (parameterSet == null)
                parameterSet = new ParameterSet(Guid.NewGuid(), "Melbetia Revit Addin");

            if (value == null)
                return parameterSet.Add(name);

            // The dynamic cast lets the runtime pick the ParameterSet.Add overload that matches
            // the boxed value's actual type.
            return parameterSet.Add(name, (dynamic)value);
        }

        public bool TryGetParameterValue<T>(string name, out T value, bool tryConvert = true)
        {
            value = default;

            if (name == null || parameterSet == null)
                return false;

            if (!parameterSet.Contains(name))
                return false;

            object value_Temp = parameterSet.ToObject(name);
            // A stored double read as double matches here; read as int, it goes on to conversion
            // unless tryConvert is false.
            if (value_Temp is T)
            {
                value = (T)value_Temp;
                return true;
            }

            if (!tryConvert)
                return false;

            // Conversion is handed to SAM.Core.Query.TryConvert, which decides success and writes
            // the out value.
            return SAM.Core.Query.TryConvert(value_Temp, out value);
        }

        public T GetParameterValue<T>(string name, T @default = default, bool tryConvert = true)
        {
            // Any failure (missing name, missing set or failed conversion) gives the caller's
            // default.
            if (!TryGetParameterValue(name, out T value, tryConvert))
                return @default;

            return value;
        }

        public bool FromJObject(JObject jObject)
        {
            if (jObject == null)
                return false;

            if (jObject.ContainsKey("Id"))
                id = jObject.Value<string>("Id");

            if (jObject.ContainsKey("UniqueName"))
                uniqueName = jObject.Value<string>("UniqueName");

            if (jObject.ContainsKey("Name"))
                name = jObject.Value<string>("Name");

            if (jObject.ContainsKey("Description"))
                description = jObject.Value<string>("Description");

            if (jObject.ContainsKey("ParameterSet"))
            {
                JObject @object = jObject.Value<JObject>("ParameterSet");
                // A null ParameterSet entry leaves the current set unchanged.
                if (@object != null)
                    parameterSet = new ParameterSet(@object);
            }

            return true;
        }

        public JObject ToJObject()
        {
            JObject jObject = new JObject();
            // The _type entry records the runtime type's full name.
            jObject.Add("_type", SAM.Core.Query.FullTypeName(this));
            
            if (id != null)
                jObject.Add("Id", id);

            if (uniqueName != null)
                jObject.Add("UniqueName", uniqueName);

            if (name != null)
                jObject.Add("Name", name);

            if (description != null)
                jObject.Add("Description", description);

            if (parameterSet != null)
                jObject.Add("ParameterSet", parameterSet.ToJObject());


            return jObject;
        }
    }
}
