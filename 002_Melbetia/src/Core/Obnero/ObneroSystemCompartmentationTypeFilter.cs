/*
 * Lets fire-stopping systems be filtered by compartmentation type, comparing enum names as text
 * with equality; other system kinds yield null.
 */
using SAM.Core;

namespace Melbetia.Core.Obnero
{
    public class ObneroSystemCompartmentationTypeFilter : MelbetiaTextFilter<ObneroSystem>, IObneroFilter
    {
        public override TextComparisonType TextComparisonType => TextComparisonType.Equals;

        /// <summary>
        /// Parses the stored filter text back into the enum, so the name the constructor stored
        /// round-trips.
        /// </summary>
        public ObneroSystemCompartmentationType ObneroSystemCompartmentationType
        {
            get
            {
                return SAM.Core.Query.Enum<ObneroSystemCompartmentationType>(Value);
            }
        }

        public ObneroSystemCompartmentationTypeFilter(ObneroSystemCompartmentationType obneroSystemCompartmentationType) : base(obneroSystemCompartmentationType.ToString())
        {
        }

        public ObneroSystemCompartmentationTypeFilter() : base()
        {
        }

        public override string GetValue(ObneroSystem obneroSystem)
        {
            if (!(obneroSystem is ObneroFireStoppingSystem obneroFireStoppingSystem))
            {
                return null;
            }

            // Returns the enum name, matching how the constructor turned the requested type into
            // text.
            return obneroFireStoppingSystem.ObneroSystemCompartmentationType.ToString();
        }
    }
}
