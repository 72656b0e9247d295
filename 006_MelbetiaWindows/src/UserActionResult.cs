/*
 * Undefined is the first member, so it is the default value of an unset UserActionResult.
 */
namespace Melbetia.Windows
{
    public enum UserActionResult
    {
        Undefined,
        Succedded,
        Failed,
        Cancelled
    }
}
