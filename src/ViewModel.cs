/*
 * Holds three confirmation requests that views reach through the IInteractionRequest properties:
 * two ordinary Prism requests and one WeakInteractionRequest. Each Raise method wraps the current
 * PopupContent in a new Confirmation, so the popup shows whatever text the most recently loaded
 * view wrote.
 */
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.ViewModel;

namespace PrismInteractionLack
{
    public class ViewModel : NotificationObject
    {
        private readonly InteractionRequest<Confirmation> _myConfirmationRequest
                                                              = new InteractionRequest<Confirmation>();
        /// <summary>
        /// Holds its subscribers' delegates weakly, so a view that goes away is not kept attached
        /// through this request.
        /// </summary>
        private readonly WeakInteractionRequest<Confirmation> _myWeakConfirmationRequest =
                                                                  new WeakInteractionRequest<Confirmation>();

        /// <summary>
        /// Same type and behaviour as _myConfirmationRequest within this class.
        /// </summary>
        private readonly InteractionRequest<Confirmation> _myUnloadableConfirmationRequest
                                                              = new InteractionRequest<Confirmation>();

        private string _popupContent;

        /// <summary>
        /// Raises no PropertyChanged; it is only read when a request is raised.
        /// </summary>
        public string PopupContent
        {
            get { return _popupContent; }
            set { _popupContent = value; }
        }

        public IInteractionRequest MyConfirmationRequest
        {
            get { return _myConfirmationRequest; }
        }

        public void RaiseMyConfirmationRequest()
        {
            _myConfirmationRequest.Raise(new Confirmation { Content = PopupContent });
        }

        public IInteractionRequest MyWeakConfirmationRequest
        {
            get { return _myWeakConfirmationRequest; }
        }

        public void RaiseMyWeakConfirmationRequest()
        {
            _myWeakConfirmationRequest.Raise(new Confirmation { Content = PopupContent });
        }

        public IInteractionRequest MyUnloadableConfirmationRequest
        {
            get { return _myUnloadableConfirmationRequest; }
        }

        public void RaiseMyUnloadableConfirmationRequest()
        {
            _myUnloadableConfirmationRequest.Raise(new Confirmation { Content = PopupContent });
        }
    }
}
