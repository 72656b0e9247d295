/*
 * Base class for user actions that holds a result, starting as Undefined, and a message, and
 * raises UserActionComplited with both each time the result is assigned.
 */
namespace Melbetia.Windows
{
    public abstract class UserAction : IUserAction
    {
        public event UserActionComplitedEventHandler UserActionComplited;

        private UserActionResult userActionResult = UserActionResult.Undefined;
        public UserActionResult UserActionResult
        {
            get
            {
                return userActionResult;
            }
            set
            {
                userActionResult = value;

                // The event carries the message current at the moment of assignment, so set
                // Message before the result. It fires even when the value does not change.
                UserActionComplited?.Invoke(this, new UserActionComplitedEventArgs(value, message));
            }
        }

        private string message = null;
        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }
    }
}
