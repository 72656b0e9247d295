/*
 * FentedorSystemInstance adds a FentedorSystemType to MelbetiaSystemInstance, whose constructor
 * receives the reference, unique name and area. FentedorSystemManager finds the matching system by
 * this type and the instance's unique name. It then multiplies the area into quantities. The JSON
 * methods work like FentedorSystem's: the base class is handled first, and the type is stored as
 * its enum name.
 */
using Newtonsoft.Json.Linq;

namespace Melbetia.Core.Fentedor
{
    public class FentedorSystemInstance : MelbetiaSystemInstance
    {
        private FentedorSystemType fentedorSystemType;

        /// <summary>
        /// In FentedorSystemManager, the quantity methods skip an instance whose area is NaN, zero
        /// or negative.
        /// </summary>
        public FentedorSystemInstance(string reference, string uniqueName, FentedorSystemType fentedorSystemType, double area) : base (reference, uniqueName, area)
        {
            this.fentedorSystemType = fentedorSystemType;
        }

        /// <summary>
        /// As in FentedorSystem, only the base reads jObject here, so FentedorSystemType may stay at
        /// its default.
        /// </summary>
        public FentedorSystemInstance(JObject jObject) 
            : base(jObject)
        {

        }

        public FentedorSystemInstance(FentedorSystemInstance fentedorSystemInstance)
            : base(fentedorSystemInstance)
        {
            // A null source still calls the base copy constructor first, and the type stays at its
            // default.
            if(fentedorSystemInstance == null)
            {
                return;
            }

            this.fentedorSystemType = fentedorSystemInstance.fentedorSystemType;
        }

        public FentedorSystemType FentedorSystemType
        {
            get
            {
                return fentedorSystemType;
            }
        }

        public bool FromJObject(JObject jObject)
        {
            if(!base.FromJObject(jObject))
            {
                return false;
            }

            if (jObject.ContainsKey("FentedorSystemType"))
            {
                fentedorSystemType = SAM.Core.Query.Enum<FentedorSystemType>(jObject.Value<string>("FentedorSystemType"));
            }

            return true;
        }

        public JObject ToJObject()
        {
            JObject jObject = base.ToJObject();
            if (jObject == null)
            {
                return null;
            }

            // Undefined is left out, so FromJObject on the result keeps the reader's current type.
            if (fentedorSystemType != FentedorSystemType.Undefined)
            {
                jObject.Add("FentedorSystemType", fentedorSystemType.ToString());
            }

            return jObject;
        }
    }
}
