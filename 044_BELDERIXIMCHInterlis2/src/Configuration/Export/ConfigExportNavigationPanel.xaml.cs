/*
 * Code-behind of the export configuration navigation panel. Its constructor only loads the markup
 * layout through InitializeComponent, and all other behavior comes from the NavigationPanel base
 * class.
 */
using System.Windows.Controls;
using Autodesk.Map.IM.Collections;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.WpfControls.Navigation;

namespace BELDERIX.IM.CH.Interlis2.Configuration.Export
{
    /// ****************************************************************
    ///  <summary>
    ///  Summary description for ConfigNavigationPanel.
    ///  </summary>
    /// ****************************************************************
    public partial class ConfigExportNavigationPanel : NavigationPanel
    {
        /// ------------------------------------------------------------
        /// 
        /// ConfigNavigationPanel
        /// 
        /// <summary>
        /// </summary>
        /// ------------------------------------------------------------
        public ConfigExportNavigationPanel()
        {
            InitializeComponent();
        }
    }
}
