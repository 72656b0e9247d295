/*
 * FentedorSystem extends MelbetiaSystem with a system type and optional data: weight, thickness,
 * maximum height, fire and sound values, datasheet paths, image names, a URL and material layers.
 * None of these can be changed through a property; they are set by a constructor or by
 * FromJObject. FromJObject and ToJObject do the JSON round trip, and both call the base class
 * first. Both use the same keys, and ToJObject writes only fields that are set. Material layers
 * are rebuilt through the MelbetiaMaterialLayer copy constructor when stored, when copied and on
 * every read, so no caller receives the internal list.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using Newtonsoft.Json.Linq;
using SAM.Core;

namespace Melbetia.Core.Fentedor
{
    public class FentedorSystem : MelbetiaSystem
    {
        private FentedorSystemType fentedorSystemType;

        private double? weight = null;

        private double? thickness = null;

        private double? maxHeight = null;

        private string type = null;

        private double? firePerformance = null;

        private double? soundInsulation = null;

        private string datasheetPath = null;

        private string datasheetPath_FirePerformance = null;

        private string datasheetPath_TechnicalAssessment = null;

        private string imageName_Render = null;

        private string imageName_Section = null;

        private string uRL = null;

        private List<MelbetiaMaterialLayer> materialLayers = null;

        /// <summary>
        /// Each value is stored as given, with no range or null checks. A null nullable value means
        /// not set, and ToJObject leaves that key out.
        /// </summary>
        public FentedorSystem(FentedorSystemType fentedorSystemType, string id, string uniqueName, string name, string description, double? weight, double? thickness, double? maxHeight, string type, double? firePerformance, double? soundInsulation, string datasheetPath, string datasheetPath_FirePerformance, string datasheetPath_TechnicalAssessment, string imageName_Render, string imageName_Section, string uRL, IEnumerable<MelbetiaMaterialLayer> materialLayers)
            : base(id, uniqueName, name, description)
        {
            this.fentedorSystemType = fentedorSystemType;
            this.weight = weight;
            this.thickness = thickness;
            this.maxHeight = maxHeight;
            this.type = type;
            this.firePerformance = firePerformance;
            this.soundInsulation = soundInsulation;
            this.datasheetPath = datasheetPath;
            this.datasheetPath_FirePerformance = datasheetPath_FirePerformance;
            this.datasheetPath_TechnicalAssessment = datasheetPath_TechnicalAssessment;

            // A new list is made and each layer is rebuilt, so later changes to the caller's
            // collection do not affect this system.
            this.materialLayers = materialLayers == null ? null : materialLayers.ToList().ConvertAll(x => new MelbetiaMaterialLayer(x));

            this.imageName_Render = imageName_Render;
            this.imageName_Section = imageName_Section;

            this.uRL = uRL;
        }

        /// <summary>
        /// Nothing in this body reads jObject, and this class's FromJObject is not an override. The
        /// fields declared here therefore keep their defaults unless FromJObject is called on the
        /// new object.
        /// </summary>
        public FentedorSystem(JObject jObject)
            : base(jObject)
        {

        }

        /// <summary>
        /// A null source still goes to the base constructor first. The method then returns and
        /// leaves every field here at its default.
        /// </summary>
        public FentedorSystem(FentedorSystem fentedorSystem)
            : base(fentedorSystem)
        {
            if(fentedorSystem == null)
            {
                return;
            }

            fentedorSystemType = fentedorSystem.fentedorSystemType;
            weight = fentedorSystem.weight;
            thickness = fentedorSystem.thickness;
            maxHeight = fentedorSystem.maxHeight;
            type = fentedorSystem.type;
            firePerformance = fentedorSystem.firePerformance;
            soundInsulation = fentedorSystem.soundInsulation;
            datasheetPath = fentedorSystem.datasheetPath;
            datasheetPath_FirePerformance = fentedorSystem.datasheetPath_FirePerformance;
            datasheetPath_TechnicalAssessment = fentedorSystem.datasheetPath_TechnicalAssessment;

            imageName_Render = fentedorSystem.imageName_Render;
            imageName_Section = fentedorSystem.imageName_Section;
            // The layers are rebuilt rather than shared, so the copy and the source keep separate
            // lists.
            materialLayers = fentedorSystem.materialLayers == null ? null : fentedorSystem.materialLayers.ToList().ConvertAll(x => new MelbetiaMaterialLayer(x));
            uRL = fentedorSystem.uRL;
        }

        public double? Weight
        {
            get
            {
                return weight;
            }
        }

        public double? Thickness
        {
            get
            {
                return thickness;
            }
        }

        public double? MaxHeight
        {
            get
            {
                return maxHeight;
            }
        }

        public string Type
        {
            get
            {
                return type;
            }
        }

        public double? FirePerformance
        {
            get
            {
                return firePerformance;
            }
        }

        public double? SoundInsulation
        {
            get
            {
                return soundInsulation;
            }
        }

        public string ImageName_Render
        {
            get
            {
                return imageName_Render;
            }
        }

        public string ImageName_Section
        {
            get
            {
                return imageName_Section;
            }
        }

        public string DatasheetPath
        {
            get
            {
                return datasheetPath;
            }
        }

        public string DatasheetPath_FirePerformance
        {
            get
            {
                return datasheetPath_FirePerformance;
            }
        }

        public string DatasheetPath_TechnicalAssessment
        {
            get
            {
                return datasheetPath_TechnicalAssessment;
            }
        }

        public string URL
        {
            get
            {
                return uRL;
            }
        }

        /// <summary>
        /// Every read returns a new list of rebuilt layers, so changing the result leaves this
        /// system unchanged. It returns null when no layers were set.
        /// </summary>
        public List<MelbetiaMaterialLayer> MaterialLayers
        {
            get
            {
                return materialLayers?.ConvertAll(x => new MelbetiaMaterialLayer(x));
            }
        }

        public FentedorSystemType FentedorSystemType 
        { 
            get
            {
                return fentedorSystemType;
            }
        }

        /// <summary>
        /// The base class is read first, and if it fails, no field here is changed. Each key that
        /// is present overwrites its field. A missing key leaves the current value, so the call
        /// only updates the fields whose keys it finds.
        /// </summary>
        public bool FromJObject(JObject jObject)
        {
            if (!base.FromJObject(jObject))
            {
                return false;
            }

            if (jObject.ContainsKey("Weight"))
            {
                weight = jObject.Value<double>("Weight");
            }

            if (jObject.ContainsKey("FentedorSystemType"))
            {
                // The type is stored as its enum name, which is what ToJObject writes with
                // ToString, and is parsed back with SAM.Core.Query.Enum.
                fentedorSystemType = SAM.Core.Query.Enum<FentedorSystemType>(jObject.Value<string>("FentedorSystemType"));
            }

            if (jObject.ContainsKey("Thickness"))
            {
                thickness = jObject.Value<double>("Thickness");
            }

            if (jObject.ContainsKey("MaxHeight"))
            {
                maxHeight = jObject.Value<double>("MaxHeight");
            }

            if (jObject.ContainsKey("Type"))
            {
                type = jObject.Value<string>("Type");
            }

            if (jObject.ContainsKey("FirePerformance"))
            {
                firePerformance = jObject.Value<double>("FirePerformance");
            }

            if (jObject.ContainsKey("SoundInsulation"))
            {
                soundInsulation = jObject.Value<double>("SoundInsulation");
            }

            if (jObject.ContainsKey("DatasheetPath"))
            {
                datasheetPath = jObject.Value<string>("DatasheetPath");
            }
            if (jObject.ContainsKey("DatasheetPath_FirePerformance"))
            {
                datasheetPath_FirePerformance = jObject.Value<string>("DatasheetPath_FirePerformance");
            }
            if (jObject.ContainsKey("DatasheetPath_TechnicalAssessment"))
            {
                datasheetPath_TechnicalAssessment = jObject.Value<string>("DatasheetPath_TechnicalAssessment");
            }

            if (jObject.ContainsKey("ImageName_Render"))
            {
                imageName_Render = jObject.Value<string>("ImageName_Render");
            }
            if (jObject.ContainsKey("ImageName_Section"))
            {
                imageName_Section = jObject.Value<string>("ImageName_Section");
            }

            if (jObject.ContainsKey("URL"))
            {
                uRL = jObject.Value<string>("URL");
            }

            if (jObject.ContainsKey("MaterialLayers"))
            {
                // The layers are read back from the JArray that SAM.Core.Create.JArray produces in
                // ToJObject.
                materialLayers = SAM.Core.Create.IJSAMObjects<MelbetiaMaterialLayer>(jObject.Value<JArray>("MaterialLayers"));
            }

            return true;
        }

        /// <summary>
        /// Returns null if the base class produces no object. Otherwise it adds this class's keys
        /// to the base object, using the names FromJObject reads.
        /// </summary>
        public JObject ToJObject()
        {
            JObject jObject = base.ToJObject();
            if (jObject == null)
            {
                return null;
            }

            // A nullable value with no value adds no key. Reading the result back with FromJObject
            // then leaves that field as it was.
            if (weight != null && weight.HasValue)
            {
                jObject.Add("Weight", weight.Value);
            }

            // Undefined is not written, so a reader keeps whatever type it already has.
            if (fentedorSystemType != FentedorSystemType.Undefined)
            {
                jObject.Add("FentedorSystemType", fentedorSystemType.ToString());
            }

            if (thickness != null && thickness.HasValue)
            {
                jObject.Add("Thickness", thickness.Value);
            }

            if (maxHeight != null && maxHeight.HasValue)
            {
                jObject.Add("MaxHeight", maxHeight.Value);
            }

            if (type != null)
            {
                jObject.Add("Type", type);
            }

            if (firePerformance != null && firePerformance.HasValue)
            {
                jObject.Add("FirePerformance", firePerformance.Value);
            }

            if (soundInsulation != null && soundInsulation.HasValue)
            {
                jObject.Add("SoundInsulation", soundInsulation.Value);
            }

            if (datasheetPath != null)
            {
                jObject.Add("DatasheetPath", datasheetPath);
            }
            if (datasheetPath_FirePerformance != null)
            {
                jObject.Add("DatasheetPath_FirePerformance", datasheetPath_FirePerformance);
            }
            if (datasheetPath_TechnicalAssessment != null)
            {
                jObject.Add("DatasheetPath_TechnicalAssessment", datasheetPath_TechnicalAssessment);
            }

            if (imageName_Render != null)
            {
                jObject.Add("ImageName_Render", imageName_Render);
            }
            if (imageName_Section != null)
            {
                jObject.Add("ImageName_Section", imageName_Section);
            }

            if (uRL != null)
            {
                jObject.Add("URL", uRL);
            }

            if (materialLayers != null)
            {
                jObject.Add("MaterialLayers", SAM.Core.Create.JArray(materialLayers));
            }

            return jObject;
        }
    }
}
