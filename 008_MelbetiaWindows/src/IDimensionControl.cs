namespace Melbetia.Windows
{
    /// <summary>
    /// A filter control that gives the dimensions of a steel profile.
    /// </summary>
    public interface IDimensionControl : IFilterControl
    {
    }
}
