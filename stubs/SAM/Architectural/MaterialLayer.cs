// Stand-in for SAM.Architectural.MaterialLayer (SAM, which no registry serves): a named layer of a given thickness.
using Newtonsoft.Json.Linq;
using SAM.Core;

namespace SAM.Architectural
{
    public class MaterialLayer : IJSAMObject
    {
        private string name;
        private double thickness;

        public MaterialLayer(string name, double thickness)
        {
            this.name = name;
            this.thickness = thickness;
        }

        public MaterialLayer(JObject jObject)
        {
            FromJObject(jObject);
        }

        public MaterialLayer(MaterialLayer materialLayer)
        {
            name = materialLayer?.name;
            thickness = materialLayer == null ? double.NaN : materialLayer.thickness;
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        public double Thickness
        {
            get
            {
                return thickness;
            }
        }

        public virtual bool FromJObject(JObject jObject)
        {
            if (jObject == null)
                return false;

            name = jObject.Value<string>("Name");
            thickness = jObject.Value<double?>("Thickness") ?? double.NaN;
            return true;
        }

        public virtual JObject ToJObject()
        {
            JObject jObject = new JObject();
            jObject.Add("_type", Core.Query.FullTypeName(this));
            if (name != null)
                jObject.Add("Name", name);

            jObject.Add("Thickness", thickness);
            return jObject;
        }
    }
}
