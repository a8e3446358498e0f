using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.ViewModel;

namespace PrismInteractionLack
{
    /// <summary>
    /// One instance is shared by both sample views through the application resource. Each request
    /// below is bound by whichever views have it as DataContext.
    /// </summary>
    public class ViewModel : NotificationObject
    {
        /// <summary>
        /// The standard request is kept for comparison with the weak and unloadable ones below.
        /// </summary>
        private readonly InteractionRequest<Confirmation> _myСonfirmationRequest
                                                              = new InteractionRequest<Confirmation>();
        private readonly WeakInteractionRequest<Confirmation> _myWeakСonfirmationRequest =
                                                                  new WeakInteractionRequest<Confirmation>();

        private readonly InteractionRequest<Confirmation> _myUnloadableСonfirmationRequest
                                                              = new InteractionRequest<Confirmation>();

        /// <summary>
        /// Written by a view when it loads and read when a request is raised. No change
        /// notification is raised.
        /// </summary>
        private string _popupContent;

        public string PopupContent
        {
            get { return _popupContent; }
            set { _popupContent = value; }
        }

        public IInteractionRequest MyСonfirmationRequest
        {
            get { return _myСonfirmationRequest; }
        }

        public void RaiseMyСonfirmationRequest()
        {
            _myСonfirmationRequest.Raise(new Confirmation { Content = PopupContent });
        }

        public IInteractionRequest MyWeakСonfirmationRequest
        {
            get { return _myWeakСonfirmationRequest; }
        }

        public void RaiseMyWeakСonfirmationRequest()
        {
            _myWeakСonfirmationRequest.Raise(new Confirmation { Content = PopupContent });
        }

        public IInteractionRequest MyUnloadableСonfirmationRequest
        {
            get { return _myUnloadableСonfirmationRequest; }
        }

        public void RaiseMyUnloadableСonfirmationRequest()
        {
            _myUnloadableСonfirmationRequest.Raise(new Confirmation { Content = PopupContent });
        }
    }
}
