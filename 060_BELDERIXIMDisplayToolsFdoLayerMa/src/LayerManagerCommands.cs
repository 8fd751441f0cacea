/*
 * Provides the AutoCAD commands that build the FDO layer manager ribbon tab and apply a chosen
 * layer setting to all layers. Each command first calls LicenseAvailable and stops when it returns
 * false. Two static fields are shared by all commands: the layer selection object and the ribbon,
 * both created lazily by Init. AC_LAYMAN calls Init. The three setting commands instead read the
 * ribbon's second combo box and pass the FdoLayerManagerSetting stored in the selected item's Tag
 * to the action controller, so they expect Init to have run first.
 */
using Autodesk.AutoCAD.Runtime;
using BELDERIX.AC.API;
using AcUtils = BELDERIX.AC.API.AcUtils;
using BELDERIX.API.Core;
using BELDERIX.API.Core.Products;
using BELDERIX.API.Licensing;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Constants;
using BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Controller;
using BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.IO;
using BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Model;
using BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Ribbon;
using Autodesk.Map.IM.Forms;
using System;
using System.Linq;
using System.Reflection;
using Exception = System.Exception;

namespace BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn
{
    public static class LayerManagerCommands
    {
        /// <summary>
        /// Created once by Init and reused by every later AC_LAYMAN call for the process lifetime.
        /// </summary>
        static AcMgLayerSelection m_acMgLayerMan;
        /// <summary>
        /// Holds the ribbon that every command reads or updates; it stays null until Init runs.
        /// </summary>
        static AcRibbon ribbon;

        public static void Init()
        {
            // The null check keeps repeated AC_LAYMAN calls from replacing the existing instance.
            if (m_acMgLayerMan == null)
                m_acMgLayerMan = new AcMgLayerSelection();

            // The workspace handler is attached only on the call that creates the ribbon, so it is
            // never attached twice. If no application is active at that moment, later calls skip
            // subscribing because the ribbon already exists.
            if (ribbon == null)
            {
                ribbon = new AcRibbon();

                var app = Autodesk.Map.IM.Forms.Application.Active;
                if (app != null)
                    app.WorkspaceOpened += new EventHandler(tbAppInstance_WorkspaceOpened);
            }
        }

        static void tbAppInstance_WorkspaceOpened(object sender, EventArgs e)
        {
            // Reloads the ribbon from the stored settings each time a workspace opens, so the tab
            // matches that workspace.
            ribbon.LoadFromTBSettings();
        }

        #region BASE COMMAND
        /// <summary>
        /// Writes a list of all commands available for this IM module.
        /// </summary>
        [CommandMethod("AC_FLM_CMDLIST")]
        public static void AcLm_lm_CmdList()
        {
            // A failed check has already written its error message, so the command just returns.
            if (!LicenseAvailable())
                return;

            AcUtils.AcHelper.WriteMessage("AcMgLayerManager - AcLm_layman_CmdList:");
            // Writes a header line first, then one line per command name.
            string[] commands = LayerManagerConstants.GetAllCommands().ToArray();
            foreach (string command in commands)
                AcUtils.AcHelper.WriteMessage(command);
        }

        private static void DisplayError(Exception ex)
        {
            AcUtils.AcHelper.ErrorToCmdLine(ex);
        }

        /// <summary>
        /// Creates/loads the ribbon tab with all settings.
        /// </summary>
        [CommandMethod("AC_LAYMAN")]
        public static void Ac_layman()
        {
            if (!LicenseAvailable())
                return;

            try
            {
                // Init must run before the panel command because that command dereferences the
                // ribbon field.
                Init();
                ribbon.AcLayerPanelCommand();
                m_acMgLayerMan.SaveDMSettingsIfNotExists();
            }
            catch (Exception ex)
            {
                // Exceptions are reported on the command line instead of propagating to AutoCAD.
                DisplayError(ex);
            }
        }

        #endregion

        #region WORKSPACE SETTINGS COMMANDS
        /// <summary>
        /// Reverts the settings to those used before. (Workspace and regular settings)
        /// </summary>
        [CommandMethod("AC_FLM_RERVERT")]
        public static void RevertSettings()
        {
            if (!LicenseAvailable())
                return;

            // The controller is fetched as a shared instance, so this command and the setting
            // commands act on the same controller state.
            FdoLayerManagerActionController controller = FdoLayerManagerActionController.GetInstance();
            controller.RevertSetting();
        }

        /// <summary>
        /// Opens a settings file to display in the ribbon.
        /// </summary>
        [CommandMethod("AC_FLM_OPENSETTINGS")]
        public static void AcLm_layman_OpenSettingsMan_Command()
        {
            if (!LicenseAvailable())
                return;

            FdoLayerManagerController controller = FdoLayerManagerController.GetInstance();
            string inputfile = controller.ShowOpenFileDialog();

            // A null or empty path ends the command before any settings are written or the ribbon
            // is changed.
            if (string.IsNullOrEmpty(inputfile))
                return;
            else
                FdoLayerManagerTbSettingsController.WriteSettings(inputfile);

            // The path is stored first, then the definition is read from the same file. A null
            // definition leaves the ribbon untouched. If the ribbon was never created, the
            // null-conditional call passes null to the combo setter.
            FdoLayerManagerDefinition newdef = controller.GetDefinitionToDisplay(inputfile);
            if (newdef != null)
                AcRibbon.SetCurrentCommandItemCombo1(ribbon?.CreateAndAddRibbonCommandItem1(newdef, inputfile));
        }

        /// <summary>
        /// Sets all layer settings, by the chosen setting in the combobox of FLM tab in CAD.
        /// </summary>
        [CommandMethod("AC_FLM_SETALLSETTINGS")]
        public static void AcLm_layman_SetSettings_Command()
        {
            if (!LicenseAvailable())
                return;

            // This is null when nothing is selected or the item's Tag holds another type, and in
            // that case the command does nothing.
            FdoLayerManagerSetting setting = GetComboBoxItem();

            if (setting != null)
            {
                FdoLayerManagerActionController controller = FdoLayerManagerActionController.GetInstance();
                controller.ApplySetting(setting);
            }
        }

        /// <summary>
        /// Sets selectability on all layers, by the chosen setting in the combobox of FLM tab in CAD.
        /// </summary>
        [CommandMethod("AC_FLM_SETSELECTABLE")]
        public static void AcLm_layman_SetSelectable_Command()
        {
            if (!LicenseAvailable())
                return;

            FdoLayerManagerSetting setting = GetComboBoxItem();

            if (setting != null)
            {
                FdoLayerManagerActionController controller = FdoLayerManagerActionController.GetInstance();
                controller.ApplySettingSetSelectable(setting);
            }
        }

        /// <summary>
        /// Sets visability on all layers, by the chosen setting in the combobox of FLM tab in CAD.
        /// </summary>
        [CommandMethod("AC_FLM_SETVISIBLE")]
        public static void AcLm_layman_SetVisible_Command()
        {
            if (!LicenseAvailable())
                return;

            FdoLayerManagerSetting setting = GetComboBoxItem();

            if (setting != null)
            {
                FdoLayerManagerActionController controller = FdoLayerManagerActionController.GetInstance();
                controller.ApplySettingSetVisible(setting);
            }
        }
        #endregion

        private static FdoLayerManagerSetting GetComboBoxItem()
        {
            // Reads the second combo box; the first is the one filled by the open-settings
            // command.
            Autodesk.Windows.RibbonItem ribbonItem = (Autodesk.Windows.RibbonItem)ribbon.GetCurrentCommandItemCombo2();
            object tag = ribbonItem?.Tag;
            // The 'as' cast turns a missing or foreign Tag into null instead of throwing.
            return tag as FdoLayerManagerSetting;
        }

        #region LICENSE
        /// <summary>
        /// Checks if a license is available for this product.
        /// </summary>
        private static bool LicenseAvailable()
        {
            // The product name comes from this assembly's AssemblyProduct attribute and is looked
            // up in the product manager. The title is null when no product matches.
            System.Reflection.Assembly executingAssembly = typeof(LayerManagerCommands).Assembly;
            string str = executingAssembly.GetCustomAttributes<System.Reflection.AssemblyProductAttribute>().FirstOrDefault().Product;
            string productTitle = ProductManager.GetInstance().GetProductByName(str)?.Title;

            BELDERIX.IM.API.Licensing.LicenseManager licmg = BELDERIX.IM.API.Licensing.LicenseManager.GetInstance();
            // Activation uses the executing assembly, the product title and the module name
            // resource; the final two flags are passed as false.
            bool success = licmg.ActivateLicenseV4(executingAssembly, productTitle, Properties.Resources.genModulName, false, false);
            if (!success)
            {
                // The user sees a fixed licensing error message before the calling command aborts.
                AcUtils.AcHelper.WriteMessage(BELDERIX.API.Licensing.Properties.Resources.ErrorCode_NORLAVAN22027);

                return false;
            }

            return true;
        }
        #endregion
    }
}
