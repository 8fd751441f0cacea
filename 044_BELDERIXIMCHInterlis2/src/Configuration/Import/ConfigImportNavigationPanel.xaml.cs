/*
 * Navigation panel for the configuration import wizard; the constructor only loads the layout
 * defined in its XAML through InitializeComponent, and no further behaviour is defined here.
 */
using System.Windows;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.WpfControls.Navigation;
using Autodesk.Map.IM.Forms.WpfControls.Wizard;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using Autodesk.Map.IM.Services;
using BELDERIX.IM.CH.Interlis2.DbTables;

namespace BELDERIX.IM.CH.Interlis2.Configuration.Import
{
  /// <summary>
  /// Interaction logic for ConfigImportNavigationPanel.xaml
  /// </summary>
  public partial class ConfigImportNavigationPanel : NavigationPanel
  {
    #region Constructor
    /// <summary>
    /// Default Constructor
    /// </summary>
    public ConfigImportNavigationPanel()
    {
      InitializeComponent();
    }
    #endregion
  }
}
