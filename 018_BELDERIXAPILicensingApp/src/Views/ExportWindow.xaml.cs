using BELDERIX.API.LicensingApp.ViewModels;
using BELDERIX.API.LicensingApp.Properties;
using System.Windows;
using System.Windows.Input;

namespace BELDERIX.API.LicensingApp.Views
{
    /// <summary>
    /// Interaktionslogik für ExportWindow.xaml.
    /// </summary>
    public partial class ExportWindow : Window
    {
        /// <summary>
        /// Assigned in the constructor after InitializeComponent, so it is still null while the
        /// XAML is being loaded.
        /// </summary>
        ExportViewModel exportViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportWindow"/> class.
        /// </summary>
        /// <param name="exportViewModel">Das <see cref="ExportViewModel"/> für diese Ansicht.</param>
        public ExportWindow(ExportViewModel exportViewModel)
        {
            InitializeComponent();
            // Must come after InitializeComponent. The KeyUp handler checks for null because the
            // field is empty until this line runs.
            this.exportViewModel = exportViewModel;
            DataContext = exportViewModel;

            Title = Properties.Resources.genModuleName;
            WindowTitleLabel.Content = Properties.Resources.genModuleName;
        }

        /// <summary>
        /// Handles the Click event of the SelectPathButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void SelectPathButtonButton_Click(object sender, RoutedEventArgs e)
        {
            exportViewModel.SelectPath();
        }

        /// <summary>
        /// Handles the Click event of the SaveButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            // The window closes right after the call, whatever happens in the save.
            exportViewModel.SaveExportLicenseInformation();
            Close();
        }

        /// <summary>
        /// Handles the Click event of the CancelButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Handles the KeyUp event of the EmailOrPath_Changed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void EmailOrPath_Changed(object sender, KeyEventArgs e)
        {
            // Nothing to do when first initialize view model.
            if (exportViewModel == null)
            {
                // Skips validation while the view model is not yet assigned during construction.
                return;
            }

            // Runs on every key release in either text box, so the state is checked again after
            // each keystroke.
            exportViewModel.ValidateEmailAndPath();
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
            // Called only from the left-button handler of the header, because DragMove needs the
            // left mouse button to be down.
            DragMove();
        }
    }
}
