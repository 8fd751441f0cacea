/*
 * Code-behind for the locality import window. It builds an ImportFormViewModel from the connection
 * and sets it as the DataContext, fills the captions from localized resources and shows the
 * assembly version. It routes the buttons and column-header clicks to the view model for loading
 * an .idm file, running the import and sorting. Closing the window closes the view model's SQLite
 * connection, but only after the window has loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Shapes;
using BELDERIX.IM.CH.LandCH.Import.Locality.ViewModels;
using BELDERIX.IM.CH.LandCH.Properties;

namespace BELDERIX.IM.CH.LandCH.Import.Locality.Views
{
    /// <summary>
    /// Interaction logic for ImportFormView.xaml
    /// </summary>
    public partial class ImportFormView : Window
    {
        /// <summary>
        /// Created in the constructor; every handler below relies on it.
        /// </summary>
        private ImportFormViewModel importFormViewModel;
        public ImportFormView(Autodesk.Map.IM.Data.TBConnection connection)
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it sets the named elements that call
            // creates.
            InitUI();

            importFormViewModel = new ImportFormViewModel(connection);

            DataContext = importFormViewModel;
            // The closing hook is added in Loaded, not here, so CloseSQLiteConnection runs only
            // for a window that finished loading.
            Loaded += new RoutedEventHandler(ImportForm_Loaded);
        }

        private void InitUI()
        {
            windowTitleLabel.Content = BELDERIX.IM.CH.LandCH.Properties.Resources.LocalityImport_UI_windowTitleLabel;
            pathTitleLabel.Content = BELDERIX.IM.CH.LandCH.Properties.Resources.LocalityImport_UI_pathTitleLabel;
            openFileButton.Content = BELDERIX.IM.CH.LandCH.Properties.Resources.LocalityImport_UI_openFileButton;

            plz0chGridViewColumn.Header = BELDERIX.IM.CH.LandCH.Properties.Resources.LocalityImport_UI_plz0chGridViewColumn;
            datamodelGridViewColumn.Header = BELDERIX.IM.CH.LandCH.Properties.Resources.LocalityImport_UI_datamodelGridViewColumn;
            statusGridViewColumn.Header = BELDERIX.IM.CH.LandCH.Properties.Resources.LocalityImport_UI_statusGridViewColumn;

            startImportButton.Content = BELDERIX.IM.CH.LandCH.Properties.Resources.LocalityImport_UI_startImportButton;
            cancelImportButton.Content = BELDERIX.IM.CH.LandCH.Properties.Resources.LocalityImport_UI_cancelImportButton;

            infoVersionLabel.Content = GetAssemblyVersionString();
        }

        /// <summary>
        /// Register the closing handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImportForm_Loaded(object sender, RoutedEventArgs e)
        {
            Closing += new System.ComponentModel.CancelEventHandler(ImportForm_Closing);
        }

        /// <summary>
        /// Runs on every way out, whether the cancel button, the header close button or a direct
        /// Close call.
        /// </summary>
        private void ImportForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            importFormViewModel.CloseSQLiteConnection();
        }

        private void OpenFileButton_Click(object sender, RoutedEventArgs e)
        {
            OpenFile();
        }

        private void StartImportButton_Click(object sender, RoutedEventArgs e)
        {
            StartImport();
        }

        private void CloseImportButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void LocalityImportsListViewSort_Click(object sender, RoutedEventArgs e)
        {
            // Only clicks on a column header whose column has a DisplayMemberBinding trigger a
            // sort. The sort key is that binding's path; a column bound to "FeatureClassName", for
            // example, passes "FeatureClassName".
            var header = e.OriginalSource as GridViewColumnHeader;
            if (header != null && header.Column != null && header.Column.DisplayMemberBinding != null)
            {
                importFormViewModel.Sort((header.Column.DisplayMemberBinding as System.Windows.Data.Binding).Path.Path);
            }
        }

        private void OpenFile()
        {
            // A WinForms dialog limited to a single .idm file.
            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Multiselect = false;
            openFileDialog.Filter = "SQLite File (*.idm)|*.idm";

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The path is shown before loading, so it stays visible even if the load fails.
                pathFileNameTextBox.Text = openFileDialog.FileName;

                // The finally block restores the default cursor even when LoadSQLiteFile throws.
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                try
                {
                    importFormViewModel.LoadSQLiteFile(openFileDialog.FileName);
                }
                finally
                {
                    System.Windows.Input.Mouse.OverrideCursor = null;/// set default
                }
            }
        }

        private void StartImport()
        {
            /// Set cursor
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            // The import runs synchronously on the UI thread, so the window does not respond until
            // RunImport returns.
            importFormViewModel.RunImport();
            System.Windows.Input.Mouse.OverrideCursor = null;/// set default
        }

        private void HeaderGrid_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove needs the left button held down, which this MouseLeftButtonDown handler
            // ensures, and lets the header grid move the window.
            DragMove();
        }

        private void ImportFormView_Minimize(object sender, RoutedEventArgs e)
        {
            SystemCommands.MinimizeWindow(this);
        }

        private void ImportFormView_Close(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Get Asseembly-Product-Version
        /// </summary>
        /// <returns></returns>
        private string GetAssemblyVersionString()
        {
            System.Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            return String.Format("Version: {0}.{1}.{2}", version.Major, version.Minor, version.Build);
        }
    }
}
