using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;

namespace PrismInteractionLack
{
    /// <summary>
    /// Provides a way for a view model to request a confirmation, notification or custom interaction in a way that is independent from the presentation technology of the application.
    /// </summary>
    /// <typeparam name="T">Type of the object this interaction request.</typeparam>
    /// <remarks>
    /// This class provides the base funcionality for interaction requests. 
    /// The users should instatiate the request in the view model and bind a trigger in 
    /// the view for raising the request based on a behavior (i.e. a request confirmation can be raised when a user clicks on a button).
    /// </remarks>
    /// <example>
    /// <para>Defining the InteractionRequest object and creating a notification:</para>
    /// <code>
    /// this.MyInteractionRequest = new InteractionRequest&lt;INotification&gt;();
    /// Notification notification = new Notification { Content = "Notification Message", Title = "Notification" };
    /// this.MyInteractionRequest.Raise(notification);
    /// </code>
    /// <para>Binding from the view:</para>
    /// <code>
    /// &lt;i:Interaction.Triggers&gt;
    ///     &lt;prism:InteractionRequestTrigger SourceObject="{Binding MyInteractionRequest}"&gt;
    ///         &lt;prism:PopupChildWindowAction/&gt;
    ///     &lt;/prism:InteractionRequestTrigger&gt;
    /// &lt;/i:Interaction.Triggers&gt;
    /// </code>
    /// </example>
    public class WeakInteractionRequest<T> : IInteractionRequest where T : Notification
    {
        /// <summary>
        /// Holds each subscribed delegate weakly. Entries are never pruned, so collected ones
        /// stay in the list and are skipped on raise.
        /// </summary>
        private IList<WeakReference> handlers = new List<WeakReference>();

        /// <summary>
        /// Keeps each subscribed delegate alive as long as its target is, since a subscriber such as
        /// a trigger often holds no reference to the delegate itself. A static handler lives as
        /// long as the request.
        /// </summary>
        private ConditionalWeakTable<object, List<Delegate>> delegatesByTarget =
            new ConditionalWeakTable<object, List<Delegate>>();

        #region IInteractionRequest Members

        /// <summary>
        /// Raised when a new notification propagetes through the interaction request.
        /// </summary>
        public event EventHandler<InteractionRequestedEventArgs> Raised
        {
            add
            {
                handlers.Add(new WeakReference(value));
                delegatesByTarget.GetOrCreateValue(value.Target ?? this).Add(value);
            }
            remove
            {
                // Matches by delegate equality and removes the first match. With no match,
                // FirstOrDefault yields null and List.Remove(null) finds nothing, so the call has
                // no effect.
                handlers.Remove(handlers
                    .Where(e => (EventHandler<InteractionRequestedEventArgs>)e.Target == value).FirstOrDefault());
                delegatesByTarget.GetOrCreateValue(value.Target ?? this).Remove(value);
            }
        }

        #endregion

        /// <summary>
        /// Initiates the notification process.
        /// </summary>
        /// <param name="context">Notification to display in the registered interaction view.</param>
        public void Raise(T context)
        {
            // An empty callback lets a handler signal completion without a null check.
            Raise(context, c => { });
        }

        /// <summary>
        /// Initiates the notification process.
        /// </summary>
        /// <param name="context">Notification to display in the registered interaction view.</param>
        /// <param name="callback">Method to call when the interaction is finished.</param>
        public void Raise(T context, Action<T> callback)
        {
            foreach (var handler in handlers)
            {
                // Once a delegate has been collected, its entry is skipped rather than invoked.
                // Target is read once, as a collection may happen at any moment.
                var target = handler.Target as EventHandler<InteractionRequestedEventArgs>;
                if (target != null)
                {
                    // The completion action hands back the same context object, so the caller
                    // reads the answer from the notification it raised.
                    target(this, new InteractionRequestedEventArgs(context, () => callback(context)));
                }
            }
        }
    }
}
