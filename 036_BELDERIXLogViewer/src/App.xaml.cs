/*
 * Declares the WPF Application subclass, which adds no startup behavior of its own.
 */
namespace BELDERIX.Log.Viewer {
    
    
    /// <summary>
    /// App
    /// </summary>
    public partial class App : System.Windows.Application {
        
        /// <summary>
        /// Does nothing beyond the base Application constructor's own setup.
        /// </summary>
        public App() {
        }
    }
}
