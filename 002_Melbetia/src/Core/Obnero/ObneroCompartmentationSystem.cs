/*
 * Describes a compartmentation system on top of what ObneroSystem holds: its type, fire
 * performance, kind, option, a '/'-separated category string and an optional lagging thickness
 * range. The range is kept as two doubles in which NaN means absent, and the getters let either
 * bound stand in for the other; IsValid relies on this when it compares the range with one parsed
 * from text. GetObneroCompartmentationInstances splits Name, UniqueName and the category on '/'
 * and pairs the pieces by position. ToJObject writes only values that are set and FromJObject
 * overwrites only keys that are present, so a round trip leaves unset values at their defaults.
 */
using Newtonsoft.Json.Linq;
using SAM.Core;
using SAM.Math;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melbetia.Core.Obnero
{
    /// <summary>
    /// A compartmentation system whose Name, UniqueName and Category may each hold several
    /// '/'-separated values, expanded into one instance per position by
    /// GetObneroCompartmentationInstances.
    /// </summary>
    public class ObneroCompartmentationSystem : ObneroSystem
    {
        private ObneroCompartmentationType obneroCompartmentationType;
        private ObneroFirePerformance obneroFirePerformance;
        /// <summary>
        /// Raw text, parsed to ObneroReinforcedComponent on each read of that property and
        /// serialised exactly as stored.
        /// </summary>
        private string kind;
        private string option;
        /// <summary>
        /// One or more category names separated by '/'; kept as raw text so it round-trips
        /// unchanged, and parsed per position only in GetObneroCompartmentationInstances.
        /// </summary>
        private string category;

        /// <summary>
        /// NaN marks a missing bound, and each bound may be missing on its own. Field initializers
        /// run before any base constructor, so these NaN defaults are already in place when
        /// base(jObject) runs.
        /// </summary>
        private double laggingThickness_Min = double.NaN;
        private double laggingThickness_Max = double.NaN;

        public ObneroCompartmentationSystem(ObneroCompartmentationSystem obneroCompartmentationSystem)
            : base(obneroCompartmentationSystem)
        {
            // With a null source every field keeps its default: null strings, NaN thickness bounds
            // and the default values of the enums.
            if(obneroCompartmentationSystem != null)
            {
                obneroCompartmentationType = obneroCompartmentationSystem.obneroCompartmentationType;
                obneroFirePerformance = obneroCompartmentationSystem.obneroFirePerformance;
                kind = obneroCompartmentationSystem.kind;
                option = obneroCompartmentationSystem.option;
                category = obneroCompartmentationSystem.category;
                laggingThickness_Min = obneroCompartmentationSystem.laggingThickness_Min;
                laggingThickness_Max = obneroCompartmentationSystem.laggingThickness_Max;
            }
        }

        public ObneroCompartmentationSystem(JObject jObject)
            : base(jObject)
        {

        }

        /// <summary>
        /// The system type is fixed to Compartmentation; the thickness bounds are stored as given,
        /// so NaN may be passed for either one to leave it unset.
        /// </summary>
        public ObneroCompartmentationSystem(string id, string uniqueName, string name, string description, ObneroCompartmentationType obneroCompartmentationType, ObneroFirePerformance obneroFirePerformance, string kind, string option, string category, double laggingThickness_Min, double laggingThickness_Max)
            : base(ObneroSystemType.Compartmentation, id, uniqueName, name, description)
        {
            this.obneroFirePerformance = obneroFirePerformance;
            this.obneroCompartmentationType = obneroCompartmentationType;
            this.kind = kind;
            this.option = option;
            this.category = category;
            this.laggingThickness_Min = laggingThickness_Min;
            this.laggingThickness_Max = laggingThickness_Max;
        }

        public ObneroCompartmentationType ObneroCompartmentationType
        {
            get
            {
                return obneroCompartmentationType;
            }
        }

        public ObneroFirePerformance ObneroFirePerformance
        {
            get
            {
                return obneroFirePerformance;
            }
        }

        public ObneroReinforcedComponent ObneroReinforcedComponent
        {
            get
            {
                // A null or blank kind maps to Undefined without parsing; any other text goes to
                // the enum parser unchanged.
                if (string.IsNullOrWhiteSpace(kind))
                {
                    return ObneroReinforcedComponent.Undefined;
                }

                return SAM.Core.Query.Enum<ObneroReinforcedComponent>(kind);
            }
        }

        public string Kind
        {
            get
            {
                return kind;
            }
        }

        public string Option
        {
            get
            {
                return option;
            }
        }

        public string Category
        {
            get
            {
                return category;
            }
        }

        public double LaggingThickness_Min
        {
            get
            {
                // Falls back to the other bound so that a one-sided range reads as a single value;
                // e.g. min NaN and max 25 give 25 from both getters. The result is NaN only when
                // both bounds are unset.
                if(double.IsNaN(laggingThickness_Min))
                {
                    return laggingThickness_Max;
                }

                return laggingThickness_Min;
            }
        }

        public double LaggingThickness_Max
        {
            get
            {
                if (double.IsNaN(laggingThickness_Max))
                {
                    return laggingThickness_Min;
                }

                return laggingThickness_Max;
            }
        }

        public bool HasLaggingThickness
        {
            get
            {
                // True when at least one bound is set.
                return !double.IsNaN(laggingThickness_Min) || !double.IsNaN(LaggingThickness_Max);
            }
        }

        public string LaggingThickness
        {
            get
            {
                if (!HasLaggingThickness)
                {
                    return null;
                }

                // Formats the raw fields rather than the fallback getters, so a one-sided range
                // shows NaN on its missing side; min 10 and max 20 give "10-20", with the numbers
                // formatted in the current culture.
                return string.Format("{0}-{1}", laggingThickness_Min, laggingThickness_Max);
            }
        }

        /// <summary>
        /// Checks whether a lagging thickness text matches this system's range, filling a missing
        /// bound on either side from the other bound.
        /// </summary>
        public bool IsValid(string laggingThickness)
        {
            double min = double.NaN;
            double max = double.NaN;

            // min and max take whatever the parse produced; result is used only together with
            // HasLaggingThickness in the first check.
            bool result = Query.TryGetLaggingThickness(laggingThickness, out min, out max);
            // No range on this system and nothing parsed, so no constraint applies.
            if (!HasLaggingThickness && !result)
            {
                return true;
            }

            // The text gave no bound at all, so any system passes, even one that has a range.
            if(double.IsNaN(min) && double.IsNaN(max))
            {
                return true;
            }

            // Mirrors the getters' fallback so both sides compare as closed ranges; e.g. input
            // giving only min 15 becomes 15-15 and matches a system stored with min 15 and no max.
            if(double.IsNaN(min))
            {
                min = max;
            }

            if (double.IsNaN(max))
            {
                max = min;
            }

            // Exact double equality on both bounds; e.g. a system with 10-20 against parsed min 10
            // and no max becomes 10-10 and fails, because 20 differs from 10.
            return LaggingThickness_Max == max && LaggingThickness_Min == min;
        }

        public List<ObneroCompartmentationInstance> GetObneroCompartmentationInstances()
        {
            // Each category token is trimmed and parsed to the enum; a null category returns null
            // before the names are looked at.
            List<ObneroCompartmentationCategory> obneroCompartmentationCategories = category?.Split('/')?.ToList()?.ConvertAll(x => SAM.Core.Query.Enum<ObneroCompartmentationCategory>(x.Trim()));
            if (obneroCompartmentationCategories == null || obneroCompartmentationCategories.Count == 0)
                return null;

            List<string> names = Name?.Split('/')?.ToList()?.ConvertAll(x => x.Trim());
            if (names == null || names.Count == 0)
                return null;

            List<string> uniqueNames = UniqueName?.Split('/')?.ToList()?.ConvertAll(x => x.Trim());
            if (uniqueNames == null || uniqueNames.Count == 0)
                return null;

            // The longest of the three lists sets the instance count; a shorter list repeats its
            // last entry for the remaining positions.
            int count = SAM.Math.Query.Max(new int[] { obneroCompartmentationCategories.Count, names.Count, uniqueNames.Count });

            List<ObneroCompartmentationInstance> result = new List<ObneroCompartmentationInstance>();
			for (int i = 0; i < count; i++)
			{
                int index;

                // E.g. category tokens "A/B", names "N1/N2/N3" and unique name "U" give three
                // instances: (N1, U, A), (N2, U, B) and (N3, U, B).
                index = i >= names.Count ? names.Count - 1 : i;
                string name = names[index];

                index = i >= uniqueNames.Count ? uniqueNames.Count - 1 : i;
                string uniqueName = uniqueNames[index];

                index = i >= obneroCompartmentationCategories.Count ? obneroCompartmentationCategories.Count - 1 : i;
                ObneroCompartmentationCategory obneroCompartmentationCategory = obneroCompartmentationCategories[index];

                result.Add(new ObneroCompartmentationInstance(this, name, uniqueName, obneroCompartmentationCategory));
			}

            return result;
        }

        public override JObject ToJObject()
        {
            JObject result = base.ToJObject();
            if(result == null)
            {
                return result;
            }

            // Undefined enums, null strings and NaN bounds are left out, so a key missing in
            // FromJObject means the default.
            if (obneroCompartmentationType != ObneroCompartmentationType.Undefined)
            {
                result.Add("ObneroCompartmentationType", obneroCompartmentationType.ToString());
            }

            if (obneroFirePerformance != ObneroFirePerformance.Undefined)
            {
                result.Add("ObneroFirePerformance", obneroFirePerformance.ToString());
            }

            if (kind != null)
            {
                result.Add("Kind", kind);
            }

            if (option != null)
            {
                result.Add("Option", option);
            }

            if (category != null)
            {
                result.Add("Category", category);
            }

            if (!double.IsNaN(laggingThickness_Min))
            {
                result.Add("LaggingThickness_Min", laggingThickness_Min);
            }

            if (!double.IsNaN(laggingThickness_Max))
            {
                result.Add("LaggingThickness_Max", laggingThickness_Max);
            }

            return result;
        }

        public override bool FromJObject(JObject jObject)
        {
            // A false result from the base stops the method before any field of this class is
            // touched.
            if(!base.FromJObject(jObject))
            {
                return false;
            }

            // Each key is applied only when present; a missing key leaves the current value, which
            // after construction is the field's default.
            if(jObject.ContainsKey("ObneroCompartmentationType"))
            {
                obneroCompartmentationType = SAM.Core.Query.Enum<ObneroCompartmentationType>(jObject.Value<string>("ObneroCompartmentationType"));
            }

            if (jObject.ContainsKey("ObneroFirePerformance"))
            {
                obneroFirePerformance = SAM.Core.Query.Enum<ObneroFirePerformance>(jObject.Value<string>("ObneroFirePerformance"));
            }

            if (jObject.ContainsKey("Kind"))
            {
                kind = jObject.Value<string>("Kind");
            }

            if (jObject.ContainsKey("Option"))
            {
                option = jObject.Value<string>("Option");
            }

            if (jObject.ContainsKey("Category"))
            {
                category = jObject.Value<string>("Category");
            }

            // The bounds are read as doubles; a missing key keeps NaN, the unset marker.
            if (jObject.ContainsKey("LaggingThickness_Min"))
            {
                laggingThickness_Min = jObject.Value<double>("LaggingThickness_Min");
            }

            if (jObject.ContainsKey("LaggingThickness_Max"))
            {
                laggingThickness_Max = jObject.Value<double>("LaggingThickness_Max");
            }

            return true;
        }


    }
}
