/*
 * Filters FentedorSystem items on the sound absorption parameter, using GreaterOrEquals by
 * default. IsValid is overridden so that an unset filter passes every system.
 */
using SAM.Core;

namespace Melbetia.Core.Fentedor
{
    public class FentedorSoundAbsorptionFilter : MelbetiaNumberParameterFilter<FentedorSystem>, IFentedorFilter
    {
        public override NumberComparisonType NumberComparisonType => NumberComparisonType.GreaterOrEquals;

        public override string ParameterName => FentedorSpecification.ParameterName.SoundAbsorption;

        public FentedorSoundAbsorptionFilter(double? value)
            : base(value)
        {

        }

        public FentedorSoundAbsorptionFilter()
            : base()
        {

        }

        /// <summary>
        /// An unset or NaN filter value returns true, and a missing or NaN system value returns
        /// false. Otherwise Compare receives the filter value first and the system value second,
        /// using Equals under exactMatch.
        /// </summary>
        public override bool IsValid(FentedorSystem melbetiaSystem, bool exactMatch)
        {
            if (!Value.HasValue || (!Value.HasValue || double.IsNaN(Value.Value)))
            {
                return true;
            }

            double? value = GetValue(melbetiaSystem);
            if (value == null || (!value.HasValue || double.IsNaN(value.Value)))
            {
                return false;
            }

            return SAM.Core.Query.Compare(Value.Value, value.Value, exactMatch ? NumberComparisonType.Equals : NumberComparisonType);
        }
    }
}
