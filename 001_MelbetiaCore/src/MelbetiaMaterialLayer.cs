/*
 * Extends a MaterialLayer with a Func value. The copy constructor copies it, and JSON stores it
 * under the "Function" key as its enum name. The == and != operators compare name, thickness and
 * Function, so two distinct objects with equal fields count as equal.
 */
using Newtonsoft.Json.Linq;
using SAM.Architectural;
using SAM.Core;

namespace Melbetia.Core
{
    public class MelbetiaMaterialLayer : MaterialLayer
    {
        private Func function;
        public MelbetiaMaterialLayer(string name, double thickness, Func function) : base(name, thickness)
        {
            this.function = function;
        }

        public MelbetiaMaterialLayer(JObject jObject) : base(jObject)
        {
        }

        public MelbetiaMaterialLayer(MelbetiaMaterialLayer melbetiaMaterialLayer) : base(melbetiaMaterialLayer)
        {
            if (melbetiaMaterialLayer == null)
                return;

            function = melbetiaMaterialLayer.function;
        }

        public Func Function
        {
            get
            {
                return function;
            }
        }

        public override bool FromJObject(JObject jObject)
        {
            if (!base.FromJObject(jObject))
                return false;

            // A missing key resets Function to Undefined rather than keeping its previous value.
            function = Func.Undefined;
            if (jObject.ContainsKey("Function"))
                function = SAM.Core.Query.Enum<Func>(jObject.Value<string>("Function"));

            return true;
        }

        public override JObject ToJObject()
        {
            JObject jObject = base.ToJObject();
            if (jObject == null)
                return null;

            // Written as the enum name, the form FromJObject parses back.
            jObject.Add("Function", function.ToString());

            return jObject;
        }

        public static bool operator ==(MelbetiaMaterialLayer melbetiaMaterialLayer_1, MelbetiaMaterialLayer melbetiaMaterialLayer_2)
        {
            // Names compare by ordinal, case-sensitive string equality. Two nulls compare equal. A
            // null against an instance fails at the latest on Thickness, since the lifted
            // comparison treats null as unequal to any number.
            if (melbetiaMaterialLayer_1?.Name != melbetiaMaterialLayer_2?.Name)
                return false;

            if (melbetiaMaterialLayer_1?.Thickness != melbetiaMaterialLayer_2?.Thickness)
                return false;

            if (melbetiaMaterialLayer_1?.Function != melbetiaMaterialLayer_2?.Function)
                return false;

            return true;
        }

        public static bool operator !=(MelbetiaMaterialLayer melbetiaMaterialLayer_1, MelbetiaMaterialLayer melbetiaMaterialLayer_2)
        {
            return !(melbetiaMaterialLayer_1 == melbetiaMaterialLayer_2);
        }
    }
}
