/*
 * Code-behind for the main window: it sets the title text, creates a MainViewModel as the data
 * context, and forwards the two button clicks to that view model's actions. The close, minimize
 * and drag handlers let the window be controlled from its own content.
 */
using System.Windows;
using System.Windows.Input;
using BELDERIX.API.LicensingApp.Properties;

namespace BELDERIX.API.LicensingApp
{
    public partial class MainWindow : Window
    {
        private MainViewModel mainViewModel;

        public MainWindow()
        {
            this.InitializeComponent();
            this.Title = Properties.Resources.genModuleName;
            this.WindowTitleLabel.Content = Properties.Resources.genModuleName;
            // The reference is kept for the click handlers; constructing it reads licensee storage
            // right away.
            mainViewModel = new MainViewModel();
            DataContext = mainViewModel;
        }

        private void EditLicenseeInformationButton_Click(object sender, RoutedEventArgs e)
        {
            this.mainViewModel.EditLicenseeInformation();
        }

        private void TestWebClientButton_Click(object sender, RoutedEventArgs e)
        {
            this.mainViewModel.TestWebClient();
        }

        private void MainWindow_Close(object sender, RoutedEventArgs e)
        {
            this.Close();
            base.OnClosed(e);
        }

        private void MainWindow_Minimize(object sender, RoutedEventArgs e)
        {
            SystemCommands.MinimizeWindow(this);
        }

        private void MainWindow_Drag(object sender, MouseButtonEventArgs e)
        {
            // WPF's DragMove needs the left mouse button held down, so this handler belongs on a
            // left-button press.
            this.DragMove();
        }
    }
}
