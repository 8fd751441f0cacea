#pragma warning disable 1591

namespace BELDERIX.IM.CH.FDOLayerManager {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Media3D;
    using System.Windows.Media.TextFormatting;
    using System.Windows.Shell;
    
    
    /// <summary>
    /// MainWindow
    /// </summary>
    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        #line 25 "..\..\MainWindow.xaml"
        internal BELDERIX.IM.CH.FDOLayerManager.MainWindow mainWindow;
        
        #line default
        #line hidden
        
        
        #line 27 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid MainWindowGrid;
        
        #line default
        #line hidden
        
        
        #line 32 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid HeaderGrid;
        
        #line default
        #line hidden
        
        
        #line 39 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.StackPanel TitleBarSoftwareStackPanel;
        
        #line default
        #line hidden
        
        
        #line 42 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Image SoftwareIcon;
        
        #line default
        #line hidden
        
        
        #line 51 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Label WindowTitleLabel;
        
        #line default
        #line hidden
        
        
        #line 63 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Label InfoVersionLabel;
        
        #line default
        #line hidden
        
        
        #line 76 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.StackPanel TitleBarStackPanel;
        
        #line default
        #line hidden
        
        
        #line 77 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button btn_Minimize;
        
        #line default
        #line hidden
        
        
        #line 79 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button btn_Close;
        
        #line default
        #line hidden
        
        
        #line 92 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Border NavigationPanelBorder;
        
        #line default
        #line hidden
        
        
        #line 97 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Menu norlavanMenu;
        
        #line default
        #line hidden
        
        
        #line 98 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.MenuItem mainMenu;
        
        #line default
        #line hidden
        
        
        #line 101 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.MenuItem createNewMenuItem;
        
        #line default
        #line hidden
        
        
        #line 104 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.MenuItem openFileMenuItem;
        
        #line default
        #line hidden
        
        
        #line 107 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.MenuItem saveMenuItem;
        
        #line default
        #line hidden
        
        
        #line 110 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.MenuItem exitMenuItem;
        
        #line default
        #line hidden
        
        
        #line 126 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid ContentGrid;
        
        #line default
        #line hidden
        
        
        #line 132 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Canvas FileInfo;
        
        #line default
        #line hidden
        
        
        #line 138 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Label filenameLabel;
        
        #line default
        #line hidden
        
        
        #line 148 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Label tbdmmapLabel;
        
        #line default
        #line hidden
        
        
        #line 158 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Label nameLabel;
        
        #line default
        #line hidden
        
        
        #line 169 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBox textBox;
        
        #line default
        #line hidden
        
        
        #line 181 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBox tbdmTextBox;
        
        #line default
        #line hidden
        
        
        #line 193 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBox definitionNameTextBox;
        
        #line default
        #line hidden
        
        
        #line 204 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button openButton;
        
        #line default
        #line hidden
        
        
        #line 207 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Image openButtonImage;
        
        #line default
        #line hidden
        
        
        #line 216 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button newButton;
        
        #line default
        #line hidden
        
        
        #line 219 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Image newButtonImage;
        
        #line default
        #line hidden
        
        
        #line 228 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button saveButton;
        
        #line default
        #line hidden
        
        
        #line 231 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Image saveButtonImage;
        
        #line default
        #line hidden
        
        
        #line 251 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.GroupBox groupBoxSettings;
        
        #line default
        #line hidden
        
        
        #line 253 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Canvas LayerInfo;
        
        #line default
        #line hidden
        
        
        #line 262 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.DataGrid dataGrid;
        
        #line default
        #line hidden
        
        
        #line 280 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Label settingLabel;
        
        #line default
        #line hidden
        
        
        #line 285 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Label settingNameLabel;
        
        #line default
        #line hidden
        
        
        #line 289 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ComboBox settingComboBox;
        
        #line default
        #line hidden
        
        
        #line 296 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBox settingTextBox;
        
        #line default
        #line hidden
        
        
        #line 309 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button addSettingButton;
        
        #line default
        #line hidden
        
        
        #line 313 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Image addButtonImage;
        
        #line default
        #line hidden
        
        
        #line 321 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button removeSettingButton;
        
        #line default
        #line hidden
        
        
        #line 325 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Image removeButtonImage;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/BELDERIX.IM.CH.FLM.Configurator;component/mainwindow.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\MainWindow.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.mainWindow = ((BELDERIX.IM.CH.FDOLayerManager.MainWindow)(target));
            return;
            case 2:
            
            #line 23 "..\..\MainWindow.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.CommandBinding_CanExecute);
             
            #line default
            #line hidden
            
            #line 23 "..\..\MainWindow.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.New_Click);
            
            #line default
            #line hidden
            return;
            case 3:
            
            #line 22 "..\..\MainWindow.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.CommandBinding_CanExecute);
             
            #line default
            #line hidden
            
            #line 22 "..\..\MainWindow.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.Open_Click);
            
            #line default
            #line hidden
            return;
            case 4:
            
            #line 21 "..\..\MainWindow.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.CommandBinding_CanExecute);
             
            #line default
            #line hidden
            
            #line 21 "..\..\MainWindow.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.Save_Click);
            
            #line default
            #line hidden
            return;
            case 5:
            this.MainWindowGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 6:
            this.HeaderGrid = ((System.Windows.Controls.Grid)(target));
            
            #line 32 "..\..\MainWindow.xaml"
            this.HeaderGrid.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.HeaderGrid_MouseLeftButtonDown);
            
            #line default
            #line hidden
            return;
            case 7:
            this.TitleBarSoftwareStackPanel = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 8:
            this.SoftwareIcon = ((System.Windows.Controls.Image)(target));
            return;
            case 9:
            this.WindowTitleLabel = ((System.Windows.Controls.Label)(target));
            return;
            case 10:
            this.InfoVersionLabel = ((System.Windows.Controls.Label)(target));
            return;
            case 11:
            this.TitleBarStackPanel = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 12:
            this.btn_Minimize = ((System.Windows.Controls.Button)(target));
            
            #line 77 "..\..\MainWindow.xaml"
            this.btn_Minimize.Click += new System.Windows.RoutedEventHandler(this.MainWindow_Minimize);
            
            #line default
            #line hidden
            return;
            case 13:
            this.btn_Close = ((System.Windows.Controls.Button)(target));
            
            #line 79 "..\..\MainWindow.xaml"
            this.btn_Close.Click += new System.Windows.RoutedEventHandler(this.MainWindow_Close);
            
            #line default
            #line hidden
            return;
            case 14:
            this.NavigationPanelBorder = ((System.Windows.Controls.Border)(target));
            return;
            case 15:
            this.norlavanMenu = ((System.Windows.Controls.Menu)(target));
            return;
            case 16:
            this.mainMenu = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 17:
            this.createNewMenuItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 18:
            this.openFileMenuItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 19:
            this.saveMenuItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 20:
            this.exitMenuItem = ((System.Windows.Controls.MenuItem)(target));
            
            #line 110 "..\..\MainWindow.xaml"
            this.exitMenuItem.Click += new System.Windows.RoutedEventHandler(this.exitMenuItem_Click);
            
            #line default
            #line hidden
            return;
            case 21:
            this.ContentGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 22:
            this.FileInfo = ((System.Windows.Controls.Canvas)(target));
            return;
            case 23:
            this.filenameLabel = ((System.Windows.Controls.Label)(target));
            return;
            case 24:
            this.tbdmmapLabel = ((System.Windows.Controls.Label)(target));
            return;
            case 25:
            this.nameLabel = ((System.Windows.Controls.Label)(target));
            return;
            case 26:
            this.textBox = ((System.Windows.Controls.TextBox)(target));
            return;
            case 27:
            this.tbdmTextBox = ((System.Windows.Controls.TextBox)(target));
            return;
            case 28:
            this.definitionNameTextBox = ((System.Windows.Controls.TextBox)(target));
            return;
            case 29:
            this.openButton = ((System.Windows.Controls.Button)(target));
            
            #line 204 "..\..\MainWindow.xaml"
            this.openButton.Click += new System.Windows.RoutedEventHandler(this.openButton_Click);
            
            #line default
            #line hidden
            return;
            case 30:
            this.openButtonImage = ((System.Windows.Controls.Image)(target));
            return;
            case 31:
            this.newButton = ((System.Windows.Controls.Button)(target));
            
            #line 216 "..\..\MainWindow.xaml"
            this.newButton.Click += new System.Windows.RoutedEventHandler(this.newButton_Click);
            
            #line default
            #line hidden
            return;
            case 32:
            this.newButtonImage = ((System.Windows.Controls.Image)(target));
            return;
            case 33:
            this.saveButton = ((System.Windows.Controls.Button)(target));
            
            #line 228 "..\..\MainWindow.xaml"
            this.saveButton.Click += new System.Windows.RoutedEventHandler(this.saveButton_Click);
            
            #line default
            #line hidden
            return;
            case 34:
            this.saveButtonImage = ((System.Windows.Controls.Image)(target));
            return;
            case 35:
            this.groupBoxSettings = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 36:
            this.LayerInfo = ((System.Windows.Controls.Canvas)(target));
            return;
            case 37:
            this.dataGrid = ((System.Windows.Controls.DataGrid)(target));
            return;
            case 38:
            this.settingLabel = ((System.Windows.Controls.Label)(target));
            return;
            case 39:
            this.settingNameLabel = ((System.Windows.Controls.Label)(target));
            return;
            case 40:
            this.settingComboBox = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 41:
            this.settingTextBox = ((System.Windows.Controls.TextBox)(target));
            return;
            case 42:
            this.addSettingButton = ((System.Windows.Controls.Button)(target));
            
            #line 309 "..\..\MainWindow.xaml"
            this.addSettingButton.Click += new System.Windows.RoutedEventHandler(this.addSettingButton_Click);
            
            #line default
            #line hidden
            return;
            case 43:
            this.addButtonImage = ((System.Windows.Controls.Image)(target));
            return;
            case 44:
            this.removeSettingButton = ((System.Windows.Controls.Button)(target));
            
            #line 321 "..\..\MainWindow.xaml"
            this.removeSettingButton.Click += new System.Windows.RoutedEventHandler(this.removeSettingButton_Click);
            
            #line default
            #line hidden
            return;
            case 45:
            this.removeButtonImage = ((System.Windows.Controls.Image)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
