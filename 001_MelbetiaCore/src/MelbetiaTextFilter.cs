/*
 * A filter over a system's text. It compares the filter's Value with GetValue's result using the
 * subclass's TextComparisonType, or Equals when exactMatch is set.
 */
using SAM.Core;

namespace Melbetia.Core
{
    public abstract class MelbetiaTextFilter<T> : IMelbetiaFilter<T> where T : MelbetiaSystem
    {
        public string Value { get; set; } = null;

        public MelbetiaTextFilter(string value)
        {
            Value = value;
        }

        public MelbetiaTextFilter()
        {
            Value = null;
        }

        public abstract TextComparisonType TextComparisonType { get; }

        public abstract string GetValue(T melbetiaSystem);

        public virtual bool IsValid(T melbetiaSystem, bool exactMatch)
        {
            if (melbetiaSystem == null)
                return false;

            string value = GetValue(melbetiaSystem);
            // Unlike the number and boolean filters, a system with no value passes.
            if (value == null)
                return true;

            // A null Value sets no condition.
            if (Value == null)
                return true;

            return SAM.Core.Query.Compare(Value, value, exactMatch ? TextComparisonType.Equals : TextComparisonType, true);
        }
    }

}
