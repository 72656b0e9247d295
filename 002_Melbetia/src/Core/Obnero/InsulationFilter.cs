/*
 * Turns the insulation type text of a fire-stopping system into a yes/no value for a boolean
 * filter; other system kinds give null.
 */
namespace Melbetia.Core.Obnero
{
    public class InsulationFilter : MelbetiaBooleanFilter<ObneroSystem>, IObneroFilter
    {
        public InsulationFilter(bool? hasInsulation) : base(hasInsulation)
        {
        }

        public InsulationFilter() : base()
        {
        }

        public override bool? GetValue(ObneroSystem obneroSystem)
        {
            if (!(obneroSystem is ObneroFireStoppingSystem obneroFireStoppingSystem))
            {
                return null;
            }

            string value = obneroFireStoppingSystem.InsulationType;

            if(!string.IsNullOrEmpty(value))
            {
                // Trimmed, lower-cased text equal to no-insulation gives false, and null or blank
                // text also gives false at the final check; e.g. " Mineral wool " gives true.
                value = value.Trim().ToLower();
                if(value.Equals("no-insulation"))
                {
                    return false;
                }
            }

            return !string.IsNullOrWhiteSpace(value);
        }
    }
}
