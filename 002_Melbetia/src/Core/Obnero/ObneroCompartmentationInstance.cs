/*
 * Wraps a compartmentation system with its own name, display name and category, and forwards kind,
 * reinforced component, fire performance and description from that system. A null system is
 * allowed: forwarded values then come back as null or Undefined. GetBaseName uses the forwarded
 * fire performance to strip a trailing rating label from the name.
 */
using System;
using System.Collections.Generic;

namespace Melbetia.Core.Obnero
{
    public class ObneroCompartmentationInstance
    {
        private ObneroCompartmentationSystem obneroCompartmentationSystem;
        private string name;
        private string displayName;
        
        private ObneroCompartmentationCategory obneroCompartmentationCategory;

        /// <summary>
        /// Freely settable and not set by the constructor, so it is null until a caller assigns it.
        /// </summary>
        public List<ObneroCasingInstance> ObneroCasingInstances { get; set; }

        public ObneroCompartmentationInstance(ObneroCompartmentationSystem obneroCompartmentationSystem, string name, string displayName, ObneroCompartmentationCategory obneroCompartmentationCategory)
        {
            this.obneroCompartmentationSystem = obneroCompartmentationSystem;
            this.name = name;
            this.displayName = displayName;
            this.obneroCompartmentationCategory = obneroCompartmentationCategory;
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        public string DisplayName
        {
            get
            {
                return displayName;
            }
        }

        public string Kind
        {
            get
            {
                return obneroCompartmentationSystem?.Kind;
            }
        }

        public ObneroCompartmentationCategory ObneroCompartmentationCategory
        {
            get
            {
                return obneroCompartmentationCategory;
            }
        }

        public ObneroReinforcedComponent ObneroReinforcedComponent
        {
            get
            {
                // Undefined is returned when no system was given, rather than throwing.
                if(this.obneroCompartmentationSystem == null)
                {
                    return ObneroReinforcedComponent.Undefined;
                }

                return obneroCompartmentationSystem.ObneroReinforcedComponent;
            }
        }

        public ObneroFirePerformance ObneroFirePerformance
        {
            get
            {
                if (this.obneroCompartmentationSystem == null)
                {
                    return ObneroFirePerformance.Undefined;
                }

                return obneroCompartmentationSystem.ObneroFirePerformance;
            }
        }

        public string Description
        {
            get
            {
                return obneroCompartmentationSystem?.Description;
            }
        }

        /// <summary>
        /// The label is REI plus the text from Query.FirePreformance; it is removed only when the
        /// name ends with it, ignoring case, and the rest is trimmed. E.g. if the label were REI60,
        /// Wall rei60 becomes Wall, while REI60 Wall stays unchanged. Undefined performance returns
        /// the name as is.
        /// </summary>
        public string GetBaseName()
        {
            ObneroFirePerformance obneroFirePerformance = ObneroFirePerformance;
            string scoreBoardText = null;
            if (obneroFirePerformance != ObneroFirePerformance.Undefined)
            {
                scoreBoardText = string.Format("REI{0}", Query.FirePreformance(obneroFirePerformance));
            }

            string result = this.name;

            if (!string.IsNullOrWhiteSpace(scoreBoardText))
            {
                if (result.ToUpper().EndsWith(scoreBoardText.ToUpper()))
                {
                    result = result.Substring(0, result.Length - scoreBoardText.Length).Trim();
                }
            }

            return result;
        }
    }
}
