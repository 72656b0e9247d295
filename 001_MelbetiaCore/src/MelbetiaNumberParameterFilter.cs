/*
 * Gets the filter's number from a named parameter of the system; subclasses name the parameter.
 */
namespace Melbetia.Core
{
    public abstract class MelbetiaNumberParameterFilter<T> : MelbetiaNumberFilter<T> where T : MelbetiaSystem
    {
        public MelbetiaNumberParameterFilter(double? value) : base(value)
        {
        }

        public MelbetiaNumberParameterFilter() { }

        public abstract string ParameterName { get; }

        public override double? GetValue(T melbetiaSystem)
        {
            if (melbetiaSystem == null || string.IsNullOrWhiteSpace(ParameterName))
                return null;

            // A missing parameter, or one that cannot be converted to double, gives null, which
            // fails IsValid once a Value is set.
            if (!melbetiaSystem.TryGetParameterValue(ParameterName, out double value))
                return null;

            return value;
        }
    }
}
