/*
 * Starts the WPF application: Main builds the App, loads its markup and start window through
 * InitializeComponent, then runs the message loop on an STA thread.
 */
namespace FDOLayerManager {
    
    
    /// <summary>
    /// App
    /// </summary>
    public partial class App : global::System.Windows.Application {
        
        /// <summary>
        /// Set on the first InitializeComponent call so repeated calls return early and the markup
        /// loads only once.
        /// </summary>
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            this.StartupUri = new System.Uri("MainWindow.xaml", System.UriKind.Relative);
            
            #line 6 "..\..\App.xaml"
            global::System.Windows.Application.LoadComponent(this, new System.Uri("/BELDERIX.IM.CH.FLM.Configurator;component/app.xaml", System.UriKind.Relative));
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Application Entry Point.
        /// </summary>
        [global::System.STAThreadAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public static void Main() {
            FDOLayerManager.App app = new FDOLayerManager.App();
            app.InitializeComponent();
            app.Run();
        }
    }
}
