/*
 * Main window that shares one MainWindowModel with every page and swaps the page shown in its
 * content area when a navigation label is clicked. The clicked label is underlined and the others
 * are not. Ctrl+O, Ctrl+P and Ctrl+S call model operations. Print and save run only when the
 * model's matching button flag is set. At startup it shows the general page and runs license
 * activation, logging any license error. Closing disposes the model, then shuts the application
 * down.
 */
using BELDERIX.API.Licensing;
using BELDERIX.IM.CH.AVGBS.Converter.Model;
using BELDERIX.IM.CH.AVGBS.Converter.Properties;
using BELDERIX.IM.CH.AVGBS.Converter.Views;
using System;
using System.Windows;
using System.Windows.Input;

namespace BELDERIX.IM.CH.AVGBS.Converter
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Fields

        /// <summary>
        /// The one model instance for the window. The general page receives the model itself, while
        /// the mutation table, property and building pages receive sub-models read from it.
        /// </summary>
        private MainWindowModel mainWindowModel = new MainWindowModel();        

        #endregion Fields

        #region Constructors

        public MainWindow()
        {
            InitializeComponent();

            this.RegisterKeyboardShortCuts();

            DataContext = this.mainWindowModel;

            InfoVersionLabel.Content = this.mainWindowModel.GetAssemblyVersion();

            // Underlines the general label before showing the general page, so the window opens
            // with the underline and the content on the same page.
            HandleBorderNavigationLabels(this.NavigationGeneralLabel.Name);
            this.ShowGeneralDetails();

            // The callback logs every license error it receives through log4net under this
            // window's type. The activation call is given this window's assembly.
            var licMan = new LicenseManager(Properties.Resources.genModuleName, licenseError =>
            {
                log4net.LogManager.GetLogger(GetType()).Error(licenseError.ToString());
            });

            licMan.ActivateAndValidateV3(this.GetType().Assembly);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// The model is disposed before Application.Current.Shutdown so its resources are released
        /// before the application ends.
        /// </summary>
        private void MainWindow_Close(object sender, RoutedEventArgs e)
        {
            this.mainWindowModel.Dispose();
            Application.Current.Shutdown();
            base.OnClosed(e);
        }

        private void MainWindow_Minimize(object sender, RoutedEventArgs e)
        {
            SystemCommands.MinimizeWindow(this);
        }

        private void MainWindow_Drag(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void NavigationGeneral_Click(object sender, MouseButtonEventArgs e)
        {
            this.NavigateToGeneral();
        }

        private void NavigationMutTable_Click(object sender, MouseButtonEventArgs e)
        {
            this.HandleBorderNavigationLabels(this.NavigationMutTableLabel.Name);
            this.ShowMutTableDetails();
        }

        private void NavigationProperty_Click(object sender, MouseButtonEventArgs e)
        {
            this.HandleBorderNavigationLabels(this.NavigationPropertyLabel.Name);
            this.ShowPropertyDetails();
        }

        private void NavigationBuilding_Click(object sender, MouseButtonEventArgs e)
        {
            this.HandleBorderNavigationLabels(this.NavigationBuildingLabel.Name);
            this.ShowBuildingDetails();
        }

        /// <summary>
        /// Each label is compared by Name, so only the label whose name equals the argument gets
        /// the 3-unit bottom border. For example, passing NavigationPropertyLabel.Name underlines
        /// Property and clears Building, General and MutTable. A name that matches no label clears
        /// all four.
        /// </summary>
        private void HandleBorderNavigationLabels(string name)
        {
            this.NavigationBuildingLabel.BorderThickness = this.GetBorderThickness(this.NavigationBuildingLabel.Name == name);
            this.NavigationGeneralLabel.BorderThickness = this.GetBorderThickness(this.NavigationGeneralLabel.Name == name);
            this.NavigationMutTableLabel.BorderThickness = this.GetBorderThickness(this.NavigationMutTableLabel.Name == name);
            this.NavigationPropertyLabel.BorderThickness = this.GetBorderThickness(this.NavigationPropertyLabel.Name == name);
        }

        /// <summary>
        /// True gives a bottom-only border of 3; false gives no border, which removes the
        /// underline.
        /// </summary>
        private Thickness GetBorderThickness(bool isActiv)
        {
            if (isActiv)
            {
                return new Thickness(0, 0, 0, 3);
            }

            return new Thickness(0, 0, 0, 0);
        }

        /// <summary>
        /// Each binding gets its own new RoutedCommand that carries one Ctrl key gesture. The
        /// shortcut is handled through the window's command bindings rather than a menu.
        /// </summary>
        private void RegisterKeyboardShortCuts()
        {
            this.CommandBindings.Add(new CommandBinding(GetCommand(Key.O, ModifierKeys.Control), this.RoutedCommandOpenSourceFile));
            this.CommandBindings.Add(new CommandBinding(GetCommand(Key.P, ModifierKeys.Control), this.RoutedCommandPrint));
            this.CommandBindings.Add(new CommandBinding(GetCommand(Key.S, ModifierKeys.Control), this.RoutedCommandSave));
        }

        private RoutedCommand GetCommand(Key key, ModifierKeys modifierKey)
        {
            var command = new RoutedCommand();

            command.InputGestures.Add(new KeyGesture(key, modifierKey));

            return command;
        }

        /// <summary>
        /// Switches to the general page first, so what the open step produces is shown there.
        /// </summary>
        private void RoutedCommandOpenSourceFile(object sender, ExecutedRoutedEventArgs e)
        {
            this.NavigateToGeneral();
            this.mainWindowModel.OpenSourceFile();
        }

        /// <summary>
        /// Follows the same flag that enables the XPS save button, so the shortcut does nothing
        /// while that button is inactive.
        /// </summary>
        private void RoutedCommandPrint(object sender, ExecutedRoutedEventArgs e)
        {
            if (!this.mainWindowModel.IsSaveAsXpsFileButtonActive)
            {
                return;
            }

            this.mainWindowModel.SaveXpsFile();
        }

        /// <summary>
        /// Does nothing unless the AVGBS save flag is set. When it is set, it shows the general
        /// page first, then saves.
        /// </summary>
        private void RoutedCommandSave(object sender, ExecutedRoutedEventArgs e)
        {
            if (!this.mainWindowModel.IsSaveAsAVGBSFileButtonActive)
            {
                return;
            }

            this.NavigateToGeneral();
            this.mainWindowModel.SaveAVGBSFile();
        }

        /// <summary>
        /// A new MainGeneral is built on every navigation, so no page state carries over between
        /// visits. Only the shared model keeps state.
        /// </summary>
        private void ShowGeneralDetails()
        {
            var maingeneral = new MainGeneral(this.mainWindowModel);
            this.ShowDetailsContentControl.Content = maingeneral;
        }

        private void NavigateToGeneral()
        {
            this.HandleBorderNavigationLabels(this.NavigationGeneralLabel.Name);
            this.ShowGeneralDetails();
        }

        private void ShowMutTableDetails()
        {
            // Each detail page is built from its own slice of the main model and is recreated on
            // every click.
            var mutationTable = new MutationtableDetails(this.mainWindowModel.MutationtableDetailsData);
            this.ShowDetailsContentControl.Content = mutationTable;
        }

        private void ShowPropertyDetails()
        {
            var propertyTable = new PropertyDetails(this.mainWindowModel.PropertyDetailData);
            this.ShowDetailsContentControl.Content = propertyTable;
        }

        private void ShowBuildingDetails()
        {
            var buildingDetails = new BuildingDetails(this.mainWindowModel.BuildingDetailData);
            this.ShowDetailsContentControl.Content = buildingDetails;
        }

        #endregion Methods
    }
}
