using BELDERIX.API.LicensingApp.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace BELDERIX.API.LicensingApp.Views
{
    /// <summary>
    /// Interaction logic for NetworkSettingsView.xaml.
    /// </summary>
    public partial class NetworkSettingsView : UserControl
    {
        private MainViewModel mainViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkSettingsView"/> class.
        /// </summary>
        /// <param name="mainViewModel">Das <see cref="MainViewModel"/> für den Datenaustausch zwischen ViewModel und View.</param>
        public NetworkSettingsView(MainViewModel mainViewModel)
        {
            // Kept in a field because the connection-test button needs it after construction.
            this.mainViewModel = mainViewModel;

            // Set before InitializeComponent, so bindings resolve against the shared view model
            // from the start.
            DataContext = this.mainViewModel;

            InitializeComponent();

            // Subscribed before any content is set, so the first navigation also clears its back
            // entry.
            ContentFrame.Navigated += Frame_Navigated;
            ContentFrame.NavigationUIVisibility = System.Windows.Navigation.NavigationUIVisibility.Hidden;

            // The embedded proxy settings page from the licensing library is built with null as
            // its only argument.
            ContentFrame.Content = new Licensing.Views.NetworkSettingsView(null);
        }

        /// <summary>
        /// Handles the Navigate event of the Frame.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="NavigationEventArgs"/> instance containing the event data.</param>
        private void Frame_Navigated(object sender, NavigationEventArgs e)
        {
            ContentFrame.NavigationService.RemoveBackEntry();
        }

        /// <summary>
        /// Handles the Click event of the TestWebClientButton.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void TestWebClientButton_Click(object sender, RoutedEventArgs e)
        {
            // The test runs through the shared view model, which also holds the proxy state used
            // by the other pages.
            mainViewModel.TestWebClient();
        }
    }
}
