/*
 * A filter over a system's nullable boolean. Subclasses supply the value through GetValue, and
 * IsValid compares it with the filter's Value.
 */
namespace Melbetia.Core
{
    public abstract class MelbetiaBooleanFilter<T> : IMelbetiaFilter<T> where T : MelbetiaSystem
    {
        public bool? Value { get; set; } = null;

        public MelbetiaBooleanFilter(bool? value)
        {
            Value = value;
        }

        public MelbetiaBooleanFilter()
        {
            Value = null;
        }

        public abstract bool? GetValue(T melbetiaSystem);

        public virtual bool IsValid(T melbetiaSystem, bool exactMatch)
        {
            if (melbetiaSystem == null)
                return false;

            // A null Value sets no condition, so every non-null system passes.
            if (Value == null || !Value.HasValue)
                return true;

            bool? value = GetValue(melbetiaSystem);
            // Once a condition is set, a system with no value fails.
            if (value == null || !value.HasValue)
                return false;

            return Value.Value == value.Value;
        }
    }
}
