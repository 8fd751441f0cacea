/*
 * Window that hosts the network settings view and has its own close, minimize and drag handlers.
 */
using BELDERIX.API.Licensing.Properties;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELDERIX.API.Licensing.Views
{
    public partial class NetworkSettingsWindow : Window
    {
        public NetworkSettingsWindow()
        {
            InitializeComponent();
            Title = Properties.Resources.NetworkSettingsWindow_WindowTitle;
            // Passing CloseWindow lets the view close this window after Save writes the settings.
            ContentFrame.Content = new NetworkSettingsView(CloseWindow);
        }

        private void CloseWindow()
        {
            Close();
        }

        private void MainWindow_Close(object sender, RoutedEventArgs e)
        {
            Close();
            OnClosed(e);
        }

        private void MainWindow_Minimize(object sender, RoutedEventArgs e)
        {
            SystemCommands.MinimizeWindow(this);
        }

        private void MainWindow_Drag(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
