using System;
using System.IO;
using System.Windows;
using System.Windows.Input;

using BELDERIX.IM.DisplayTools.FdoLayerManager.Configurator.Controller;
using BELDERIX.IM.CH.FDOLayerManager.Model;
using Properties = BELDERIX.IM.CH.FDOLayerManager.Properties;
using Exceptions = BELDERIX.IM.CH.FDOLayerManager.Exceptions;
using BELDERIX.IM.DisplayTools.FdoLayerManager.Configurator.Settings;

using Microsoft.Win32;

namespace BELDERIX.IM.DisplayTools.FdoLayerManager.Configurator
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Fields

        /// <summary>
        /// Der Kontroller, welcher die Daten, sowie die wichtigsten Daten verwaltet
        /// </summary>
        private ContextController controller;

        #endregion Fields

        #region Constructors

        public MainWindow()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent because it writes to the named controls created
            // there.
            this.InitUI();

            // The controller reports its messages to the user through this message-box delegate.
            this.controller = new ContextController(InformUser());
            // The XAML bindings such as FilePath resolve against this object. SaveConfiguration
            // and addSettingButton_Click cast DataContext back to FdoDataContext.
            this.DataContext = this.controller.GetDataContext();

            String[] args = Environment.GetCommandLineArgs();
            // args[0] is the executable itself, and args[1] is the first passed argument. The
            // check is case-sensitive, so "map.FLMC" is not loaded at startup, whereas
            // OpenConfiguration upper-cases the extension.
            if (args.Length > 1 && Path.GetExtension(args[1]).EndsWith("flmc", StringComparison.InvariantCulture))
            {
                controller.LoadFile(args[1]);
            }
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Returns an action that shows a given text to the user in a message box
        /// </summary>
        private static Action<string> InformUser()
        {
            // The controller receives this delegate and shows its messages through it.
            return text => MessageBox.Show(text);
        }

        /// <summary>
        /// Sets GuiText depending on language
        /// </summary>
        private void InitUI()
        {
            this.filenameLabel.Content = Properties.Resources.MainFormLabelFilename;
            this.tbdmmapLabel.Content = Properties.Resources.MainFormLabelTbdm;
            this.nameLabel.Content = Properties.Resources.MainFormLabelName;
            this.settingLabel.Content = Properties.Resources.MainFormLabelSetting;
            this.settingNameLabel.Content = Properties.Resources.MainFormLabelSettingName;
            this.groupBoxSettings.Header = Properties.Resources.GroupBoxSettingsTitle;
            // Shows only major.minor.build.
            this.InfoVersionLabel.Content = SettingController.GetAssemblyVersionString();
        }

        #endregion Methods

        #region EventHandler

        /// <summary>
        /// Allows the new, open and save commands to execute at any time.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The commands are always enabled, and each handler deals with its own missing state.
            e.CanExecute = true;
        }

        /// <summary>
        /// Event handler for the clicking event of the exit button
        /// </summary>
        /// <param name="sender">The exit button</param>
        /// <param name="e">Empty event parameters</param>
        private void exitMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Event handler for the menu item open_Click, which calls the OpenConfiguration function
        /// </summary>
        /// <param name="sender">The menu item object from which the click event originates</param>
        /// <param name="e">Empty event parameters</param>
        private void Open_Click(object sender, ExecutedRoutedEventArgs e)
        {
            this.OpenConfiguration();
        }

        /// <summary>
        /// Event handler for the clicking event of the open button, which calls the OpenConfiguration function
        /// </summary>
        /// <param name="sender">The open button</param>
        /// <param name="e">Empty event parameters</param>
        private void openButton_Click(object sender, RoutedEventArgs e)
        {
            this.OpenConfiguration();
        }

        /// <summary>
        /// Opens the *.flmc or *.layman file using an open dialog instance
        /// </summary>
        private void OpenConfiguration()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = false;
            dialog.Filter = "FDO Layer Manager files (*.flmc)|*.flmc|Layermanager file (*.layman)|*.layman";
            // ShowDialog returns bool?. Both null and false (cancel) count as no selection.
            if (dialog.ShowDialog().GetValueOrDefault())
            {
                OpenConfiguration(dialog.FileName);
            }
        }

        /// <summary>
        /// Opens a given *.flmc or *.layman file
        /// </summary>
        /// <param name="filePath">file path to .flmc or .layman file</param>
        private void OpenConfiguration(String filePath)
        {
            // A path that does not exist is ignored without telling the user.
            if (!File.Exists(filePath))
            {
                return;
            }

            // Upper-casing makes the match case-insensitive: "Map.Flmc" gives ".FLMC".
            var fileType = Path.GetExtension(filePath).ToUpper();

            if (fileType.Equals(".FLMC"))
            {
                controller.LoadFile(filePath);
            }
            else
            if (fileType.Equals(".LAYMAN"))
            {
                // Convert Layman to flmc and save
                var dataContext = this.controller.ConvertLaymanFile(filePath, this.GetTbdmmapPath());
                // Null means nothing was converted, so the user is not asked for a save path.
                if (dataContext == null)
                {
                    return;
                }
                // The converted data is written to a new .flmc file chosen by the user, then
                // loaded from that file so the data context refers to it.
                var savefile = GetSavePath();
                this.controller.SaveFile(dataContext, savefile);
                this.controller.LoadFile(savefile);
            }
            // Runs for every existing file, whether or not one of the branches above loaded it.
            this.settingComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Event handler for the menu item new click_Event, which calls the CreateNew function
        /// </summary>
        /// <param name="sender">The menu item object from which the click event originates</param>
        /// <param name="e">Empty event parameters</param>
        private void New_Click(object sender, ExecutedRoutedEventArgs e)
        {
            this.CreateNew();
        }

        /// <summary>
        /// Event handler for the clicking event of the new button, which calls the CreateNew function
        /// </summary>
        /// <param name="sender">The new button</param>
        /// <param name="e">Empty event parameters</param>
        private void newButton_Click(object sender, RoutedEventArgs e)
        {
            this.CreateNew();
        }

        /// <summary>
        /// Creates an empty *.flmc file and opens it
        /// </summary>
        private void CreateNew()
        {
            // A new configuration always begins by asking for the tbdmmap file. On cancel an empty
            // string is passed on.
            this.controller.CreateFile(this.GetTbdmmapPath());
            this.settingComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Event handler for the menu item save click_Event, which calls the SaveConfiguration function
        /// </summary>
        /// <param name="sender">The menu item object from which the click event originates</param>
        /// <param name="e">Empty event parameters</param>
        private void Save_Click(object sender, ExecutedRoutedEventArgs e)
        {
            this.SaveConfiguration();
        }

        /// <summary>
        /// Event handler for the clicking event of the save button, which calls the SaveConfiguration function
        /// </summary>
        /// <param name="sender">The save button</param>
        /// <param name="e">Empty event parameters</param>
        private void saveButton_Click(object sender, RoutedEventArgs e)
        {
            this.SaveConfiguration();
        }

        /// <summary>
        /// Save the curently open menu item configuration, depending on the circumstances using the save or save file dialog
        /// </summary>
        private void SaveConfiguration()
        {
            try
            {
                FdoDataContext dataContext = this.DataContext as FdoDataContext;

                // A configuration that already has a path is saved in place. Otherwise the user
                // picks a path first.
                if (!string.IsNullOrEmpty(dataContext.FilePath))
                {
                    this.controller.SaveFile(this.DataContext as FdoDataContext);
                }
                else
                {
                    var filePath = this.GetSavePath();
                    // Cancelling the save dialog yields an empty string, and nothing is saved.
                    if (string.IsNullOrEmpty(filePath))
                    {
                        return;
                    }
                    this.controller.SaveFile(this.DataContext as FdoDataContext, filePath);
                    // Reloading the saved file sets FilePath, so later saves go in place. It also
                    // resets the setting selection.
                    this.OpenConfiguration(filePath);
                }
            }
            catch (Exceptions.InvalidFilePathException)
            {
                // An invalid file path is ignored and nothing is saved.
            }
        }

        /// <summary>
        /// Gets the tbdmmap path by user selection.
        /// TbdmMap file is required for FDO Layer Manager configuration.
        /// </summary>
        /// <returns>Full path of selected tbdmmap</returns>
        private string GetTbdmmapPath()
        {
            // The message comes before the dialog so the user knows which file is being asked for.
            MessageBox.Show(Properties.Resources.ContextController_ChooseTbdmmapFile);
            var dialog = new OpenFileDialog();
            dialog.Filter = "TbdmMap files (*.tbdmmap)|*.tbdmmap";

            if (dialog.ShowDialog().GetValueOrDefault())
            {
                return dialog.FileName;
            }
            // Returns an empty string rather than null on cancel, and callers pass it on.
            return string.Empty;
        }

        /// <summary>
        /// Gets the save path.
        /// </summary>
        /// <returns>Full path for .flmc file</returns>
        public string GetSavePath()
        {
            var dialog = new SaveFileDialog();
            string fdoLayerManagerConfigurationFileExtension = "FDO Layer Manager files (*.flmc)|*.flmc";

            dialog.DefaultExt = "flmc";
            dialog.Filter = fdoLayerManagerConfigurationFileExtension;

            if (dialog.ShowDialog().GetValueOrDefault())
            {
                return dialog.FileName;
            }

            return string.Empty;
        }

        /// <summary>
        /// Adds a new empty setting entry to the data grid and selects it afterwards
        /// </summary>
        /// <param name="sender">Empty object</param>
        /// <param name="e">Empty event parameters</param>
        private void addSettingButton_Click(object sender, RoutedEventArgs e)
        {
            var context = this.DataContext as FdoDataContext;
            // Null when DataContext is not an FdoDataContext, in which case nothing is added.
            if (context == null)
            {
                return;
            }

            // The setting returned by the controller is selected so it can be edited right away.
            this.settingComboBox.SelectedItem = this.controller.AddSetting();
        }

        /// <summary>
        /// Removes a selected settings entry from the data grid
        /// </summary>
        /// <param name="sender">Empty object</param>
        /// <param name="e">Empty event parameters</param>
        private void removeSettingButton_Click(object sender, RoutedEventArgs e)
        {
            var setting = this.settingComboBox.SelectedItem as FdoLayerManagerSetting;
            if (setting != null)
            {
                this.controller.RemoveSetting(setting);
            }
            // The selection is reset to the first entry even when nothing was removed.
            this.settingComboBox.SelectedIndex = 0;
        }

        #endregion EventHandler

        #region Header Events

        private void HeaderGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // With WindowStyle None there is no system title bar, so this header does the
            // dragging. DragMove requires the left button to be down, which this event guarantees.
            DragMove();
        }

        private void MainWindow_Minimize(object sender, RoutedEventArgs e)
        {
            SystemCommands.MinimizeWindow(this);
        }

        private void MainWindow_Close(object sender, RoutedEventArgs e)
        {
            // Ends the whole application, not only this window.
            System.Windows.Application.Current.Shutdown();
            OnClosed(e);
        }

        #endregion Header Events
    }
}
