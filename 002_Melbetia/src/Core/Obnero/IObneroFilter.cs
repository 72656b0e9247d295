namespace Melbetia.Core.Obnero
{
    /// <summary>
    /// A filter over Obnero systems, as the system search takes them.
    /// </summary>
    public interface IObneroFilter : IMelbetiaFilter<ObneroSystem>
    {
    }
}
