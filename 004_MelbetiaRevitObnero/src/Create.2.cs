using Autodesk.Revit.UI;
using Melbetia.Windows;
using System.Windows.Forms;

namespace Melbetia.Revit.Obnero
{
    public static partial class Create
    {
        /// <summary>
        /// Gives the subscriber for a modeless form's UserActionRequested: each requested action
        /// is handed to an ExternalEventHandler and its external event is raised, so the action
        /// runs on the host's thread, after the form's call returns. The event is disposed when the
        /// form closes.
        /// </summary>
        public static UserActionRequestedEventHandler UserActionRequestedEventHandler(this ObneroRevitManager obneroRevitManager, Form form)
        {
            ExternalEventHandler externalEventHandler = new ExternalEventHandler(obneroRevitManager, form);
            ExternalEvent externalEvent = ExternalEvent.Create(externalEventHandler);

            form.FormClosed += (sender, e) => externalEvent.Dispose();

            return (sender, e) =>
            {
                externalEventHandler.UserInterfaceAction = e.UserInterfaceAction;
                externalEvent.Raise();
            };
        }
    }
}
