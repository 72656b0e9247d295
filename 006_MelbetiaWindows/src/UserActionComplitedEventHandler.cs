/*
 * Handlers with this signature receive UserActionComplitedEventArgs once a user action has
 * finished.
 */
namespace Melbetia.Windows
{
    public delegate void UserActionComplitedEventHandler(object sender, UserActionComplitedEventArgs e);
}
