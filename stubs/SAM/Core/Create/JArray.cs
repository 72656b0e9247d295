// Stand-in for SAM.Core.Create.JArray and IJSAMObjects (SAM, which no registry serves).
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace SAM.Core
{
    public static partial class Create
    {
        public static JArray JArray<T>(IEnumerable<T> jSAMObjects) where T : IJSAMObject
        {
            JArray result = new JArray();
            foreach (T jSAMObject in jSAMObjects)
                result.Add(jSAMObject?.ToJObject());

            return result;
        }

        /// <summary>
        /// The objects of an array, each made through T's constructor that takes a JObject.
        /// </summary>
        public static List<T> IJSAMObjects<T>(JArray jArray) where T : IJSAMObject
        {
            if (jArray == null)
                return null;

            List<T> result = new List<T>();
            foreach (JObject jObject in jArray.Children<JObject>())
                result.Add((T)Activator.CreateInstance(typeof(T), jObject));

            return result;
        }
    }
}
