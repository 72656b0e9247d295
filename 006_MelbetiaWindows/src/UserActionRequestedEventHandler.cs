/*
 * Handlers with this signature receive UserActionRequestedEventArgs when a user action is
 * requested.
 */
namespace Melbetia.Windows
{
    public delegate void UserActionRequestedEventHandler(object sender, UserActionRequestedEventArgs e);
}
