/*
 * Code-behind for the start dialog. It binds to a StartExportModel supplied by the caller and
 * drives it from the button handlers. Loading a configuration marks the model busy, runs the file
 * dialog and validation, then marks it idle. Execute sets RunExport on the model before closing,
 * so the caller reads the user's choice from the model after the window is gone.
 */
using System.Windows;
using System.Windows.Input;
using BELDERIX.IM.DWG.Export.PlugIn.ViewModel;
using BELDERIX.IM.DWG.Export.PlugIn.Properties;

namespace BELDERIX.IM.DWG.Export.PlugIn.UI
{
    /// <summary>
    /// Interaction logic for StartExportWindow.xaml
    /// </summary>
    public partial class StartExportWindow : Window
    {
        /// <summary>
        /// The same instance as DataContext, kept with its type so the handlers can call the model
        /// directly.
        /// </summary>
        StartExportModel localDataContext;

        public StartExportWindow(StartExportModel startModelContext)
        {
            InitializeComponent();

            this.Title = BELDERIX.IM.DWG.Export.PlugIn.Properties.Resources.StartExportWindowTitle;
            this.localDataContext = startModelContext;
            this.DataContext = this.localDataContext;
        }

        private void Execute_Click(object sender, RoutedEventArgs e)
        {
            // Set before closing; closing the window by any other path leaves RunExport at its
            // previous value.
            this.localDataContext.RunExport = true;

            this.Window_Close(sender, e);
        }

        private void OpenConfigFile_Click(object sender, RoutedEventArgs e)
        {
            // While the dialog is open, ProcessIsRunning is true, which makes EnabledExecuteButton
            // false.
            this.localDataContext.SetStartProcessInfos(BELDERIX.IM.DWG.Export.PlugIn.Properties.Resources.StartExportWindowReadingConfig);
            this.localDataContext.OpenAndReadConfigFile();
            this.localDataContext.SetEndProcessInfos(BELDERIX.IM.DWG.Export.PlugIn.Properties.Resources.StartExportWindowConfigLoaded);
        }

        private void AddHotKeys()
        {

        }

        private void HotKeyF3_EventHandler(object sender, ExecutedRoutedEventArgs e)
        {

        }

        private void HotKeyF5_EventHandler(object sender, ExecutedRoutedEventArgs e)
        {
            // Marks the F5 command handled so it is not routed any further.
            e.Handled = true;
        }

        private void Window_Close(object sender, RoutedEventArgs e)
        {
            OnClosed(e);
            Close();
        }

        private void Window_Minimize(object sender, RoutedEventArgs e)
        {
            SystemCommands.MinimizeWindow(this);
        }


        private void Window_Drag(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
