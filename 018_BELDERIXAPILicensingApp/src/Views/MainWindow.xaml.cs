using System.Windows;
using System.Windows.Input;
using System.Windows.Navigation;

using BELDERIX.API.Licensing.Views;
using BELDERIX.API.LicensingApp.Options;
using BELDERIX.API.LicensingApp.ViewModels;
using BELDERIX.API.LicensingApp.Properties;

namespace BELDERIX.API.LicensingApp.Views
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// One view model per window, handed to every page so the tabs share the same state.
        /// </summary>
        MainViewModel mainViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="MainWindow"/> class.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            // Subscribed before any content is set, so even the first page gets its back entry
            // removed.
            ContentFrame.Navigated += Frame_Navigated;
            ContentFrame.NavigationUIVisibility = System.Windows.Navigation.NavigationUIVisibility.Hidden;

            mainViewModel = new();
            // Init runs again on each "sign in" click from the user menu. This first call loads
            // the state the pages show.
            mainViewModel.Init(login: true);

            DataContext = mainViewModel;

            Title = Properties.Resources.genModuleName;
            WindowTitleLabel.Content = Properties.Resources.genModuleName;
            // The licence tab is marked active to match the first page shown in the frame.
            HandleBorderNavigationLabels(NavigationLicenseOverviewLabel.Name);
            ContentFrame.Content = new LicensesOverviewView(mainViewModel);
        }

        /// <summary>
        /// Handles the LeftMouseButtonDown event of the NavigationLicenseOverview_Click.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void NavigationLicenseOverview_Click(object sender, MouseButtonEventArgs e)
        {
            HandleBorderNavigationLabels(NavigationLicenseOverviewLabel.Name);
            // Each click builds a new page, so a page keeps no state of its own between visits.
            ContentFrame.Content = new LicensesOverviewView(mainViewModel);
        }

        /// <summary>
        /// Handles the LeftMouseButtonDown event of the NavigationSystemInfo_Click.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void NavigationSystemInfo_Click(object sender, MouseButtonEventArgs e)
        {
            HandleBorderNavigationLabels(NavigationSystemInfoLabel.Name);
            ContentFrame.Content = new SystemInfosView(mainViewModel);
        }

        /// <summary>
        /// Handles the LeftMouseButtonDown event of the NavigationNetworkSettings_Click.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void NavigationNetworkSettings_Click(object sender, MouseButtonEventArgs e)
        {
            HandleBorderNavigationLabels(NavigationNetworkSettingsLabel.Name);
            ContentFrame.Content = new NetworkSettingsView(mainViewModel);
        }

        /// <summary>
        /// Handles the Click event of the LogoutMenuItem.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void LogoutMenuItem_Click(object sender, RoutedEventArgs e)
        {
            mainViewModel.Logout();
        }

        /// <summary>
        /// Handles the Click event of the LoginMenuItem.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void LoginMenuItem_Click(object sender, RoutedEventArgs e)
        {
            mainViewModel.Init(login: true);
        }

        /// <summary>
        /// Handles the MouseLeftButtonDown event of the HeaderUserBorder.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void HeaderUserBorder_MouseButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The menu is rebuilt on every click, so its single entry always matches the current
            // sign-in state.
            UserContextMenu.Items.Clear();
            System.Windows.Controls.MenuItem menuItem = new();
            // Signed in gives a "sign out" entry; signed out gives a "sign in" entry that runs
            // Init again.
            if (mainViewModel.UserIsLoggedIn())
            {
                menuItem.Header = Properties.Resources.MainWindow_LogoutButton;
                menuItem.Click += LogoutMenuItem_Click;
            }
            else
            {
                menuItem.Header = Properties.Resources.MainWindow_ShowLoginBelderixIdButton;
                menuItem.Click += LoginMenuItem_Click;
            }

            _ = UserContextMenu.Items.Add(menuItem);
            // Opened in code, so both left and right clicks open the same menu.
            UserContextMenu.IsOpen = true;
        }

        /// <summary>
        /// Handles the Navigate event of the Frame.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="NavigationEventArgs"/> instance containing the event data.</param>
        private void Frame_Navigated(object sender, NavigationEventArgs e)
        {
            // Removes the back entry after each navigation. The frame keeps no history, so old
            // pages are not kept alive.
            ContentFrame.NavigationService.RemoveBackEntry();
        }

        /// <summary>
        /// Handles the touch (border) behaviour for all navigation labels.
        /// </summary>
        /// <param name="name">The name of current label.</param>
        private void HandleBorderNavigationLabels(string name)
        {
            // Exactly one label gets the underline: the one whose name equals the given name. An
            // unknown name clears all three.
            NavigationLicenseOverviewLabel.BorderThickness = GetBorderThickness(NavigationLicenseOverviewLabel.Name == name);
            NavigationSystemInfoLabel.BorderThickness = GetBorderThickness(NavigationSystemInfoLabel.Name == name);
            NavigationNetworkSettingsLabel.BorderThickness = GetBorderThickness(NavigationNetworkSettingsLabel.Name == name);
        }

        /// <summary>
        /// Gets the <see cref="Thickness"/> of the active tab border.
        /// </summary>
        /// <param name="isActiv">Is current tab activ.</param>
        /// <returns><see cref="Thickness"/> of the tab border.</returns>
        private Thickness GetBorderThickness(bool isActiv)
        {
            // Only the bottom edge changes: 3 for the active tab and 0 otherwise, so the tab keeps
            // its size.
            return isActiv
                ? new Thickness(left: 0, top: 0, right: 0, bottom: 3)
                : new Thickness(left: 0, top: 0, right: 0, bottom: 0);
        }

        /// <summary>
        /// Handles the Click event of the Close button on the titlebar.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void MainWindow_Close(object sender, RoutedEventArgs e)
        {
            Close();
            // Close already raises Closed once. This call raises the Closed handlers a second
            // time.
            OnClosed(e);
        }

        /// <summary>
        /// Handles the Click event of the Minimize button on the titlebar.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void MainWindow_Minimize(object sender, RoutedEventArgs e)
        {
            SystemCommands.MinimizeWindow(this);
        }

        /// <summary>
        /// Handles the MouseDown Drag event on the titlebar.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void MainWindow_Drag(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
