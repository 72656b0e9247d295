/*
 * Immutable payload for UserActionComplited that captures the result and the message at the moment
 * the result was assigned.
 */
using System;

namespace Melbetia.Windows
{
    public class UserActionComplitedEventArgs : EventArgs
    {
        public UserActionResult UserActionResult { get; }

        public string Message { get; }


        public UserActionComplitedEventArgs(UserActionResult userActionResult, string message)
        {
            UserActionResult = userActionResult;
            Message = message;
        }
    }
}
