// Stand-in for the Revit API external events (Autodesk.Revit.UI.ExternalEvent, IExternalEventHandler): Raise posts the
// handler's Execute to the thread that created the event (the UI thread), to run after the caller returns.
using System;
using System.Threading;

namespace Autodesk.Revit.UI
{
    public interface IExternalEventHandler
    {
        void Execute(UIApplication app);

        string GetName();
    }

    public enum ExternalEventRequest
    {
        Accepted,
        Pending,
        Denied,
        TimedOut
    }

    public class ExternalEvent : IDisposable
    {
        private readonly IExternalEventHandler handler;
        private readonly SynchronizationContext synchronizationContext;
        private bool disposed;

        private ExternalEvent(IExternalEventHandler handler)
        {
            this.handler = handler;
            synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();
        }

        public static ExternalEvent Create(IExternalEventHandler handler)
        {
            return new ExternalEvent(handler ?? throw new ArgumentNullException(nameof(handler)));
        }

        private bool IsPending { get; set; }

        /// <summary>
        /// Queues one run of the handler; a second Raise before it runs is not queued again.
        /// </summary>
        public ExternalEventRequest Raise()
        {
            if (disposed)
            {
                return ExternalEventRequest.Denied;
            }

            if (IsPending)
            {
                return ExternalEventRequest.Pending;
            }

            IsPending = true;
            synchronizationContext.Post(x =>
            {
                IsPending = false;
                handler.Execute(UIApplication.Current);
            }, null);

            return ExternalEventRequest.Accepted;
        }

        public void Dispose()
        {
            disposed = true;
        }
    }
}
