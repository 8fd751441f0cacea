using Autodesk.Map.IM.Forms.WpfControls.Navigation;

namespace BELDERIX.IM.CH.InterlisExport.Configuration.Import
{
  /// <summary>
  /// Interaction logic for ConfigImportNavigationPanel.xaml
  /// </summary>
  public partial class ConfigImportNavigationPanel : NavigationPanel
  {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the ConfigImportNavigationPanel class.
    /// </summary>
    public ConfigImportNavigationPanel()
    {
      // Builds the two links from the XAML: the data page first, then the automatic import page.
      this.InitializeComponent();
    }

    #endregion Constructors
  }
}
