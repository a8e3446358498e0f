using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Xunit;

namespace PrismInteractionLack.Tests
{
    public class ViewModelTests
    {
        [Fact]
        public void RaiseMyConfirmationRequestReachesOnlyItsOwnRequest()
        {
            AssertOnlyRequestIsRaised(0, viewModel => viewModel.RaiseMyConfirmationRequest());
        }

        [Fact]
        public void RaiseMyWeakConfirmationRequestReachesOnlyItsOwnRequest()
        {
            AssertOnlyRequestIsRaised(1, viewModel => viewModel.RaiseMyWeakConfirmationRequest());
        }

        [Fact]
        public void RaiseMyUnloadableConfirmationRequestReachesOnlyItsOwnRequest()
        {
            AssertOnlyRequestIsRaised(2, viewModel => viewModel.RaiseMyUnloadableConfirmationRequest());
        }

        /// <summary>
        /// Subscribes to the three requests as the view's triggers do, raises one as the view's
        /// button does, and checks that only the request at <paramref name="raisedIndex"/> was raised.
        /// </summary>
        private static void AssertOnlyRequestIsRaised(int raisedIndex, Action<ViewModel> raise)
        {
            var viewModel = new ViewModel { PopupContent = "ViewControl's popup" };
            var requests = new[]
            {
                viewModel.MyConfirmationRequest,
                viewModel.MyWeakConfirmationRequest,
                viewModel.MyUnloadableConfirmationRequest
            };
            var contexts = new List<Notification>[requests.Length];
            // The weak request holds its handlers weakly, so they are kept here until the end.
            var handlers = new EventHandler<InteractionRequestedEventArgs>[requests.Length];
            for (var i = 0; i < requests.Length; i++)
            {
                var received = contexts[i] = new List<Notification>();
                handlers[i] = (sender, e) => received.Add(e.Context);
                requests[i].Raised += handlers[i];
            }

            raise(viewModel);

            for (var i = 0; i < requests.Length; i++)
            {
                if (i != raisedIndex)
                {
                    Assert.Empty(contexts[i]);
                }
            }
            var confirmation = Assert.IsType<Confirmation>(Assert.Single(contexts[raisedIndex]));
            Assert.Equal(viewModel.PopupContent, confirmation.Content);
            GC.KeepAlive(handlers);
        }
    }
}
