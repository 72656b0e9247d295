/*
 * Carries an ObneroSystemType alongside the fields that MelbetiaSystem handles, and extends the
 * base JSON reading and writing with it. ToJObject omits an Undefined type, and FromJObject sets
 * the type only when its key is present. So reading back an object written with an Undefined type
 * leaves the field at its Undefined initial value.
 */
using Newtonsoft.Json.Linq;
using SAM.Core;

namespace Melbetia.Core.Obnero
{
    /// <summary>
    /// Base for the typed systems, adding a system type to MelbetiaSystem.
    /// </summary>
    public class ObneroSystem : MelbetiaSystem
    {
        private ObneroSystemType obneroSystemType = ObneroSystemType.Undefined;

        public ObneroSystem(ObneroSystemType obneroSystemType, string id, string uniqueName, string name, string description)
            : base(id, uniqueName, name, description)
        {
            this.obneroSystemType = obneroSystemType;
        }

        public ObneroSystem(JObject jObject) : base(jObject)
        {
        }

        public ObneroSystem(ObneroSystem obneroSystem) : base(obneroSystem)
        {
            // A null source keeps the type at Undefined.
            if (obneroSystem == null)
            {
                return;
            }

            obneroSystemType = obneroSystem.obneroSystemType;
        }

        public ObneroSystemType ObneroSystemType
        {
            get
            {
                return obneroSystemType;
            }
        }

        public virtual bool FromJObject(JObject jObject)
        {
            // The type key is read only after the base fields load successfully; a false result
            // from the base leaves the type unchanged.
            if (!base.FromJObject(jObject))
            {
                return false;
            }

            if (jObject.ContainsKey("ObneroSystemType"))
            {
                obneroSystemType = SAM.Core.Query.Enum<ObneroSystemType>(jObject.Value<string>("ObneroSystemType"));
            }

            return true;
        }

        public virtual JObject ToJObject()
        {
            JObject result = base.ToJObject();

            if (result == null)
            {
                return null;
            }

            if (obneroSystemType != ObneroSystemType.Undefined)
            {
                result.Add("ObneroSystemType", obneroSystemType.ToString());
            }

            return result;
        }
    }
}
