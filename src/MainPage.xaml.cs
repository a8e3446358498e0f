/*
 * Swaps two shared ViewControl instances in ViewHolder, giving the view about to be shown the
 * single view model stored in the application resources. A check box toggles a workaround: when
 * on, the hidden view loses its view model and both views clear it on unload; when off, both flags
 * drop and both views are bound again.
 */
using System.Windows;
using System.Windows.Controls;

namespace PrismInteractionLack
{
    public partial class MainPage
    {
        public MainPage()
        {
            InitializeComponent();
            ContentOfContentControl = ViewControl.SampleView1;
        }

        private object ContentOfContentControl
        {
            get { return ViewHolder.Content; }
            set { ViewHolder.Content = value; }
        }

        private object ViewModel
        {
            get { return Application.Current.Resources["ViewModel"]; }
        }

        private void ChangeViewButtonClick(object sender, RoutedEventArgs e)
        {
            // Reference comparison; showing anything other than SampleView1, including null,
            // switches back to it.
            if (ContentOfContentControl != ViewControl.SampleView1)
            {
                ViewControl.SampleView1.DataContext = ViewModel;
                ContentOfContentControl = ViewControl.SampleView1;
            }
            else
            {
                ViewControl.SampleView2.DataContext = ViewModel;
                ContentOfContentControl = ViewControl.SampleView2;
            }
        }

        private void ApplyWorkaroundCheckBoxClicked(object sender, RoutedEventArgs e)
        {
            // An indeterminate (null) state counts as unchecked.
            if (ApplyWorkaroundCheckBox.IsChecked ?? false)
            {
                SetWorkaround();
            }
            else
                UnsetWorkaround();
        }

        private void SetWorkaround()
        {
            // Only the hidden view loses its view model here; the visible one keeps it until its
            // own Unloaded handler clears it.
            if (ContentOfContentControl != ViewControl.SampleView1)
            {
                ViewControl.SampleView1.DataContext = null;
            }

            if (ContentOfContentControl != ViewControl.SampleView2)
            {
                ViewControl.SampleView2.DataContext = null;
            }

            ViewControl.SampleView1.WorkaroundOn = true;
            ViewControl.SampleView2.WorkaroundOn = true;
        }

        private void UnsetWorkaround()
        {
            ViewControl.SampleView1.WorkaroundOn = false;
            ViewControl.SampleView2.WorkaroundOn = false;
            RecreateTest();
        }

        private void RecreateTest()
        {
            // Two toggles end on the same view with both views bound again: while SampleView1 is
            // showing, the first call binds and shows SampleView2, and the second binds and shows
            // SampleView1.
            ChangeViewButtonClick(null, null);
            ChangeViewButtonClick(null, null);
        }
    }
}
