/*
 * A filter over a system's nullable number. It compares the filter's Value with GetValue's result
 * using the subclass's NumberComparisonType, or Equals when exactMatch is set.
 */
using SAM.Core;

namespace Melbetia.Core
{
    public abstract class MelbetiaNumberFilter<T> : IMelbetiaFilter<T> where T : MelbetiaSystem
    {
        public double? Value { get; set; } = null;

        public MelbetiaNumberFilter(double? value)
        {
            Value = value;
        }

        public MelbetiaNumberFilter()
        {
            Value = null;
        }

        public abstract NumberComparisonType NumberComparisonType { get; }

        public abstract double? GetValue(T melbetiaSystem);

        public virtual bool IsValid(T melbetiaSystem, bool exactMatch)
        {
            if (melbetiaSystem == null)
                return false;

            // A null or NaN Value sets no condition and passes every non-null system.
            if (Value == null || !Value.HasValue || double.IsNaN(Value.Value))
                return true;

            double? value = GetValue(melbetiaSystem);
            // Once a condition is set, a missing or NaN system value fails.
            if (value == null || !value.HasValue || double.IsNaN(value.Value))
                return false;

            return SAM.Core.Query.Compare(Value.Value, value.Value, exactMatch ? NumberComparisonType.Equals : NumberComparisonType);
        }
    }
}
