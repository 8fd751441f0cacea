namespace BELDERIX.Log.Viewer {
    
    
    /// <summary>
    /// MainWindow, the window that App.xaml names as its StartupUri
    /// </summary>
    public partial class MainWindow : System.Windows.Window {
        
        /// <summary>
        /// Loads the window's content from MainWindow.xaml.
        /// </summary>
        public MainWindow() {
            this.InitializeComponent();
        }
    }
}
