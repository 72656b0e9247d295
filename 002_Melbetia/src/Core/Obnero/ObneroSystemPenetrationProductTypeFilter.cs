/*
 * Lets fire-stopping systems be filtered by penetration product type, comparing enum names as text
 * with equality; other system kinds yield null.
 */
using SAM.Core;

namespace Melbetia.Core.Obnero
{
    public class ObneroSystemPenetrationProductTypeFilter : MelbetiaTextFilter<ObneroSystem>, IObneroFilter
    {
        public override TextComparisonType TextComparisonType => TextComparisonType.Equals;

        /// <summary>
        /// Parses the stored filter text back into the enum, so the name the constructor stored
        /// round-trips.
        /// </summary>
        public ObneroSystemPenetrationProductType ObneroSystemPenetrationProductType 
        {
            get
            {
                return SAM.Core.Query.Enum<ObneroSystemPenetrationProductType>(Value);
            }
        }

        public ObneroSystemPenetrationProductTypeFilter(ObneroSystemPenetrationProductType obneroSystemPenetrationProductType) : base(obneroSystemPenetrationProductType.ToString())
        {
        }

        public ObneroSystemPenetrationProductTypeFilter() : base()
        {
        }

        public override string GetValue(ObneroSystem obneroSystem)
        {
            if(!(obneroSystem is ObneroFireStoppingSystem obneroFireStoppingSystem))
            {
                return null;
            }

            // Returns the enum name, matching how the constructor turned the requested product
            // type into text.
            return obneroFireStoppingSystem.ObneroSystemPenetrationProductType.ToString();
        }
    }
}
