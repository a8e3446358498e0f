/*
 * A view whose two static instances are shared across the app and shown again rather than
 * recreated. On load it writes popup text, carrying the "Guid" resource from its own dictionary,
 * into the view model. Each of its buttons raises one of the view model's three confirmation
 * requests, and does nothing while the DataContext is not a ViewModel.
 */
using System.Windows;
using System.Windows.Controls;

namespace PrismInteractionLack
{
    public partial class ViewControl
    {
        public ViewControl()
        {
            Loaded += ViewControl_Loaded;
            Unloaded += ViewControl_Unloaded;
            InitializeComponent();
        }

        public static ViewControl SampleView1 { get; set; }
        public static ViewControl SampleView2 { get; set; }
        public bool WorkaroundOn { get; set; }

        private ViewModel ViewModel
        {
            get { return DataContext as ViewModel; }
        }

        /// <summary>
        /// Both shared instances exist as soon as the type is first used, for example by MainPage's
        /// constructor.
        /// </summary>
        static ViewControl()
        {
            SampleView1 = new ViewControl();
            SampleView2 = new ViewControl();
        }

        private void ViewControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (ViewModel == null)
                return;
            ViewModel.PopupContent = string.Format("ViewControl's popup\n{0}", Resources["Guid"]);
        }

        private void ViewControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // With the workaround off, an unloaded view stays bound to the view model.
            if (!WorkaroundOn)
            {
                return;
            }

            DataContext = null;
        }

        private void MyConfirmationRequestClick(object sender, RoutedEventArgs e)
        {
            if (ViewModel == null)
                return;
            ViewModel.RaiseMyConfirmationRequest();
        }

        private void MyWeakConfirmationRequestClick(object sender, RoutedEventArgs e)
        {
            if (ViewModel == null)
                return;
            ViewModel.RaiseMyWeakConfirmationRequest();
        }

        private void MyUnloadableConfirmationRequestClick(object sender, RoutedEventArgs e)
        {
            if (ViewModel == null)
                return;
            ViewModel.RaiseMyUnloadableConfirmationRequest();
        }
    }
}
