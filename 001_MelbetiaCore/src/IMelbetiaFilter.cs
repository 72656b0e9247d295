/*
 * Contract for filters that test whether a system matches.
 */
namespace Melbetia.Core
{
    /// <summary>
    /// The exactMatch flag is passed through to each implementation, which decides how it is used.
    /// </summary>
    public interface IMelbetiaFilter<T> where T : Core.MelbetiaSystem
    {
        bool IsValid(T melbetiaSystem, bool exactMatch);
    }
}
