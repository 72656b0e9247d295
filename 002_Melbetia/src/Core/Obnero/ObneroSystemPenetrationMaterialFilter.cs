/*
 * Lets fire-stopping systems be filtered by penetration material, comparing enum names as text
 * with equality; other system kinds yield null.
 */
using SAM.Core;

namespace Melbetia.Core.Obnero
{
    public class ObneroSystemPenetrationMaterialFilter : MelbetiaTextFilter<ObneroSystem>, IObneroFilter
    {
        public override TextComparisonType TextComparisonType => TextComparisonType.Equals;

        /// <summary>
        /// Parses the stored filter text back into the enum, so the name the constructor stored
        /// round-trips.
        /// </summary>
        public ObneroSystemPenetrationMaterial ObneroSystemPenetrationMaterial
        {
            get
            {
                return SAM.Core.Query.Enum<ObneroSystemPenetrationMaterial>(Value);
            }
        }

        public ObneroSystemPenetrationMaterialFilter(ObneroSystemPenetrationMaterial obneroSystemPenetrationMaterial) : base(obneroSystemPenetrationMaterial.ToString())
        {
        }

        public ObneroSystemPenetrationMaterialFilter() : base()
        {
        }

        public override string GetValue(ObneroSystem obneroSystem)
        {
            if(!(obneroSystem is ObneroFireStoppingSystem obneroFireStoppingSystem))
            {
                return null;
            }

            // Returns the enum name, matching how the constructor turned the requested material
            // into text.
            return obneroFireStoppingSystem.ObneroSystemPenetrationMaterial.ToString();
        }
    }
}
