using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;

namespace BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRows.UI.Pages
{
  /// <summary>
  /// Wizard page for the export.
  /// </summary>
  public partial class SelectManagerGroupPageExport : BasePage
  {
    /// <summary>
    /// Initializes a new instance of <see cref="SelectManagerGroupPageExport"/>.
    /// </summary>
    public SelectManagerGroupPageExport()
    {
      InitializeComponent();
    }
  }
}
