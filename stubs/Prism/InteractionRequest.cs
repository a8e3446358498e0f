// A small replacement for the interaction-request types of Prism 4.1 (Microsoft.Practices.Prism.Interactivity),
// used by the tests only: no registry here serves Prism. The Silverlight build references the real package.
using System;

namespace Microsoft.Practices.Prism.Interactivity.InteractionRequest
{
    public interface IInteractionRequest
    {
        event EventHandler<InteractionRequestedEventArgs> Raised;
    }

    public class InteractionRequestedEventArgs : EventArgs
    {
        public InteractionRequestedEventArgs(Notification context, Action callback)
        {
            Context = context;
            Callback = callback;
        }

        public Notification Context { get; private set; }
        public Action Callback { get; private set; }
    }

    public class Notification
    {
        public object Content { get; set; }
    }

    public class Confirmation : Notification
    {
    }

    public class InteractionRequest<T> : IInteractionRequest where T : Notification
    {
        public event EventHandler<InteractionRequestedEventArgs> Raised;

        public void Raise(T context)
        {
            var handler = Raised;
            if (handler != null)
            {
                // Nothing waits for this request to finish, so completing it does nothing.
                handler(this, new InteractionRequestedEventArgs(context, () => { }));
            }
        }
    }
}
