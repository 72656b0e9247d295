/*
 * Reads the filter's text from a named parameter of the system; subclasses name the parameter.
 */
using SAM.Core;

namespace Melbetia.Core
{
    public abstract class MelbetiaTextParameterFilter<T> : MelbetiaTextFilter<T> where T : MelbetiaSystem
    {
        public MelbetiaTextParameterFilter(string value) : base(value)
        {
        }

        public MelbetiaTextParameterFilter() { }

        public abstract string ParameterName { get; }

        /// <summary>
        /// This one-argument IsValid is stricter than the inherited one: a missing parameter fails
        /// instead of passing. It always uses the subclass's TextComparisonType rather than Equals.
        /// </summary>
        public virtual bool IsValid(T melbetiaSystem)
        {
            if (melbetiaSystem == null || string.IsNullOrWhiteSpace(ParameterName))
                return false;

            if (!melbetiaSystem.TryGetParameterValue(ParameterName, out string value))
                return false;

            if (Value == null)
                return true;

            return SAM.Core.Query.Compare(Value, value, TextComparisonType, true);
        }

        public override string GetValue(T melbetiaSystem)
        {
            if (melbetiaSystem == null || string.IsNullOrWhiteSpace(ParameterName))
                return null;

            // A parameter that is missing or cannot be converted to string gives null.
            if (!melbetiaSystem.TryGetParameterValue(ParameterName, out string value))
                return null;

            return value;
        }
    }
}
