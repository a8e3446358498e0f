/*
 * Tests a weak interaction request that keeps handlers only weakly: removing handlers, skipping a
 * handler whose target has been collected, and passing the raiser's completion callback to
 * handlers. Handlers are subscribed through small helpers or kept alive with GC.KeepAlive, so only
 * the intended delegates can be collected.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Xunit;

namespace PrismInteractionLack.Tests
{
    public class WeakInteractionRequestTests
    {
        /// <summary>
        /// A field rather than a local, so a lambda that uses it has the live test instance as its
        /// target.
        /// </summary>
        private readonly List<string> _calls = new List<string>();

        [Fact]
        public void RemovedHandlerIsNoLongerCalledAndRemovingAnUnknownOneChangesNothing()
        {
            var request = new WeakInteractionRequest<Confirmation>();
            var calls = new List<string>();
            EventHandler<InteractionRequestedEventArgs> kept = (sender, e) => calls.Add("kept");
            EventHandler<InteractionRequestedEventArgs> removed = (sender, e) => calls.Add("removed");
            EventHandler<InteractionRequestedEventArgs> neverAdded = (sender, e) => calls.Add("never added");
            request.Raised += kept;
            request.Raised += removed;

            // Removing a handler that was never added must leave both handlers, still called in
            // the order they were added.
            request.Raised -= neverAdded;
            request.Raise(new Confirmation());
            Assert.Equal(new[] { "kept", "removed" }, calls);

            calls.Clear();
            request.Raised -= removed;
            request.Raise(new Confirmation());
            Assert.Equal(new[] { "kept" }, calls);
            // Keeps the removed handler reachable, so its absence at the second raise comes from
            // removal and not from collection.
            GC.KeepAlive(removed);
        }

        [Fact]
        public void HandlerOfACollectedSubscriberIsSkippedAndOneWhoseSubscriberLivesIsStillCalled()
        {
            var request = new WeakInteractionRequest<Confirmation>();
            // The first lambda's closure is held by nothing, while the second lambda's target is
            // this test, which stays alive.
            SubscribeHandlerThatNothingHolds(request, _calls);
            SubscribeThisTestThroughADelegateNothingHolds(request);

            // Collecting and waiting for finalizers before raising lets the unheld closure be
            // reclaimed.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            request.Raise(new Confirmation());

            Assert.Equal(new[] { "kept" }, _calls);
        }

        [Fact]
        public void CallbackOfTheEventArgsRunsTheRaisersCallbackWithTheRaisedContext()
        {
            var request = new WeakInteractionRequest<Confirmation>();
            var raised = new Confirmation();
            Confirmation answered = null;
            EventHandler<InteractionRequestedEventArgs> completesAtOnce = (sender, e) => e.Callback();
            request.Raised += completesAtOnce;

            // The handler completes at once, so answered should be the very instance that was
            // raised.
            request.Raise(raised, context => answered = context);

            Assert.Same(raised, answered);
            GC.KeepAlive(completesAtOnce);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SubscribeHandlerThatNothingHolds(WeakInteractionRequest<Confirmation> request, List<string> calls)
        {
            request.Raised += (sender, e) => calls.Add("collected");
        }

        // Like a trigger, the test stays alive but keeps no reference to the delegate it subscribes.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SubscribeThisTestThroughADelegateNothingHolds(WeakInteractionRequest<Confirmation> request)
        {
            request.Raised += (sender, e) => _calls.Add("kept");
        }
    }
}
