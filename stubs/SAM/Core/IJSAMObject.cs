// Stand-in for SAM.Core.IJSAMObject (SAM, which no registry serves).
using Newtonsoft.Json.Linq;

namespace SAM.Core
{
    public interface IJSAMObject
    {
        bool FromJObject(JObject jObject);

        JObject ToJObject();
    }
}
