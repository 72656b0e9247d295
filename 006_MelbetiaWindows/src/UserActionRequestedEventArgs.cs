/*
 * Event payload that hands handlers one IUserAction through a read-only property set at
 * construction.
 */
using System;

namespace Melbetia.Windows
{
    public class UserActionRequestedEventArgs : EventArgs
    {
        public IUserAction UserInterfaceAction { get; }

        public UserActionRequestedEventArgs(IUserAction userInterfaceAction)
        {
            UserInterfaceAction = userInterfaceAction;
        }
    }
}
