/*
 * Main window logic that turns menu commands and buttons into open, create, save and setting
 * edits, handing the work to ContextController and binding to the FdoDataContext it returns. An
 * .flmc file loads directly, while a .layman file is converted with a chosen .tbdmmap, saved as a
 * new .flmc and loaded from there. Saving writes to the current path or asks for one first.
 */
namespace BELDERIX.IM.CH.FDOLayerManager {
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Input;
    using BELDERIX.IM.CH.FDOLayerManager.Controller;
    using BELDERIX.IM.CH.FDOLayerManager.Model;
    using BELDERIX.IM.DisplayTools.FdoLayerManager.Configurator.Settings;
    using Microsoft.Win32;
    using BELDERIX.IM.CH.FDOLayerManager.Exceptions;

public partial class MainWindow : Window {

        private ContextController controller;

        public MainWindow() {
            // InitUI sets text on named controls that are assigned while the markup loads, so it
            // has to run after this call.
            this.InitializeComponent();
            this.InitUI();
            this.controller = new ContextController(InformUser());

            // Later handlers cast DataContext back to FdoDataContext to read the current path and
            // definition.
            this.DataContext = controller.GetDataContext();
            var args = Environment.GetCommandLineArgs();
            // args[0] is the executable, so args[1] is the first user argument; the suffix check
            // is case-sensitive, so "a.flmc" loads at startup but "a.FLMC" does not.
            if (args.Length > 1 && Path.GetExtension(args[1]).EndsWith("flmc", StringComparison.InvariantCulture)) {
                this.controller.LoadFile(args[1]);
            }
        }

        private static Action<string> InformUser() {
            return text => MessageBox.Show(text);
        }

        private void InitUI() {
            this.filenameLabel.Content = Properties.Resources.MainFormLabelFilename;
            this.tbdmmapLabel.Content = Properties.Resources.MainFormLabelTbdm;
            this.nameLabel.Content = Properties.Resources.MainFormLabelName;
            this.settingLabel.Content = Properties.Resources.MainFormLabelSetting;
            this.settingNameLabel.Content = Properties.Resources.MainFormLabelSettingName;
            this.groupBoxSettings.Header = Properties.Resources.GroupBoxSettingsTitle;
            this.InfoVersionLabel.Content = SettingController.GetAssemblyVersionString();
        }

        /// <summary>
        /// Every command bound in the markup is always enabled.
        /// </summary>
        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            e.CanExecute = true;
        }

        #region GENERAL METHODS

        private void exitMenuItem_Click(object sender, RoutedEventArgs e) {
            this.Close();
        }
        #endregion GENERAL METHODS

        #region OPEN CONFIGURATION METHODS

        private void Open_Click(object sender, ExecutedRoutedEventArgs e) {
            this.OpenConfiguration();
        }

        private void openButton_Click(object sender, RoutedEventArgs e) {
            this.OpenConfiguration();
        }

        private void OpenConfiguration() {
            var dialog = new OpenFileDialog {
                                                Multiselect = false,
                                                Filter = "FDO Layer Manager files (*.flmc)|*.flmc|Layermanager file (*.layman)|*.layman"
                                            };

            var result = dialog.ShowDialog();

            // ShowDialog returns a nullable bool, so a cancelled dialog and a null result both
            // skip opening.
            if (result == true) {
                this.OpenConfiguration(dialog.FileName);
            }
        }

        private void OpenConfiguration(string filePath) {
            // A missing file returns at once, leaving the setting selection unchanged.
            if (!File.Exists(filePath)) return;

            // Upper-casing makes the match case-insensitive, e.g. ".Flmc" becomes ".FLMC" and
            // loads.
            var extension = Path.GetExtension(filePath).ToUpper();
            if (extension.Equals(".FLMC")) {
                this.controller.LoadFile(filePath);
            } else if (extension.Equals(".LAYMAN")) {
                // GetTbdmmapPath returns an empty string when its dialog is cancelled; a null
                // definition ends the open without saving anything.
                var definition = this.controller.ConvertLaymanFile(filePath, this.GetTbdmmapPath());
                if (definition == null) return;
                // The converted content is written to a new .flmc and reloaded from it, so the
                // context then refers to that saved file.
                var path = this.GetSavePath();
                this.controller.SaveFile(definition, path);
                this.controller.LoadFile(path);
            }
            // Runs after any existing file, whatever its extension, resetting the selection to the
            // first setting.
            this.settingComboBox.SelectedIndex = 0;
        }
        #endregion OPEN CONFIGURATION METHODS

        #region CREATE NEW CONFIGURATION METHODS

        private void New_Click(object sender, ExecutedRoutedEventArgs e) {
            this.CreateNew();
        }

        private void newButton_Click(object sender, RoutedEventArgs e) {
            this.CreateNew();
        }

        private void CreateNew() {
            this.controller.CreateFile(this.GetTbdmmapPath());
            this.settingComboBox.SelectedIndex = 0;
        }
        #endregion CREATE NEW CONFIGURATION METHODS

        #region SAVE CONFIGURATION METHODS

        private void Save_Click(object sender, ExecutedRoutedEventArgs e) {
            this.SaveConfiguration();
        }

        private void saveButton_Click(object sender, RoutedEventArgs e) {
            this.SaveConfiguration();
        }

        private void SaveConfiguration() {
            try {
                var dataContext = this.DataContext as FdoDataContext;
                // With a known path the file is overwritten in place; otherwise a cancelled save
                // dialog returns an empty path and nothing is written.
                if (!string.IsNullOrEmpty(dataContext.FilePath)) {
                    this.controller.SaveFile(this.DataContext as FdoDataContext);
                } else {
                    var path = this.GetSavePath();
                    if (string.IsNullOrEmpty(path)) return;
                    this.controller.SaveFile(this.DataContext as FdoDataContext, path);
                    // Reopening the new file loads it back through the .flmc path and resets the
                    // setting selection.
                    this.OpenConfiguration(path);
                }
            }
            catch (InvalidFilePathException) {}
        }

        #endregion SAVE CONFIGURATION METHODS

        #region GET FILE PATH METHODS

        private string GetTbdmmapPath() {
            MessageBox.Show(Properties.Resources.ContextController_ChooseTbdmmapFile);
            var dialog = new OpenFileDialog {Filter = "TbdmMap files (*.tbdmmap)|*.tbdmmap"};
            if (dialog.ShowDialog() == true) {
                return dialog.FileName;
            }
            // An empty string tells callers that no map file was chosen.
            return string.Empty;
        }

        public string GetSavePath() {
            var saveFileDialog = new SaveFileDialog();
            const string ExtensionFilter = "FDO Layer Manager files (*.flmc)|*.flmc";
            // Adds ".flmc" when the user types a name without an extension.
            saveFileDialog.DefaultExt = "flmc";
            saveFileDialog.Filter = ExtensionFilter;
            var result = saveFileDialog.ShowDialog();
            if (result == true) return saveFileDialog.FileName;
            return string.Empty;
        }
        #endregion GET FILE PATH METHODS

        #region LAYER SETTINGS

        private void addSettingButton_Click(object sender, RoutedEventArgs e) {
            var context = this.DataContext as FdoDataContext;
            if (context == null) {
                return;
            }

            // The setting returned by the controller becomes the combo box selection so it can be
            // edited right away.
            this.settingComboBox.SelectedItem = this.controller.AddSetting();
        }

        private void removeSettingButton_Click(object sender, RoutedEventArgs e) {
            var settingToRemove = this.settingComboBox.SelectedItem as FdoLayerManagerSetting;

            if (settingToRemove != null) {
                this.controller.RemoveSetting(settingToRemove);
            }
            // Selection returns to the first item even when nothing was removed.
            this.settingComboBox.SelectedIndex = 0;
        }
        #endregion LAYER SETTINGS

        #region window header

        private void HeaderGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            // Lets the custom header drag the window; DragMove needs the left button held, which
            // this event ensures.
            this.DragMove();
        }

        private void MainWindow_Minimize(object sender, RoutedEventArgs e) {
            SystemCommands.MinimizeWindow(this);
        }

        private void MainWindow_Close(object sender, RoutedEventArgs e) {
            // Ends the whole application, not only this window, before the base Closed handling
            // runs.
            Application.Current.Shutdown();
            base.OnClosed(e);
        }

        #endregion window header
    }
}
