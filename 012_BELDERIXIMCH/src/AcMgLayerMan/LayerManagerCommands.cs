/*
 * Registers AutoCAD commands that build and remove the layer-manager ribbon and apply saved layer
 * settings. Init creates one shared AcMgLayerSelection and one AcRibbon in static fields. On first
 * creation it also builds the ribbon tab and subscribes to WorkspaceOpened so the ribbon reloads
 * its settings. The ribbon and remove commands call Init first and write any exception to the
 * command line. The setting commands skip Init and rely on an earlier call having created the
 * ribbon. They read the current item of the ribbon's second combo and hand its
 * FdoLayerManagerSetting Tag to the action controller.
 */
using System;
using BELDERIX.IM.CH.AcadUtil;
using Autodesk.AutoCAD.Runtime;
using BELDERIX.IM.CH.AcRibbons;
using BELDERIX.IM.CH.AcMgLayerMan.Controller;
using BELDERIX.IM.CH.AcMgLayerMan.Model;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.CH.AcMgLayerMan.IO;
using Exception = System.Exception;


namespace BELDERIX.IM.CH.AcMgLayerMan
{
    public static class LayerManagerCommands
    {
        /// <summary>
        /// Shared selection, created once and passed by reference into the ribbon so both work on
        /// the same instance.
        /// </summary>
        private static AcMgLayerSelection m_acMgLayerMan;
        /// <summary>
        /// A non-null value also marks that the tab and workspace handler are set up, so later Init
        /// calls skip that work.
        /// </summary>
        private static AcRibbon ribbon;

        public static void Init()
        {
            if (m_acMgLayerMan == null)
                m_acMgLayerMan = new AcMgLayerSelection();

            if (ribbon == null)
            {
                // Ribbon erstellen
                ribbon = new AcRibbon(ref m_acMgLayerMan);

                // Runs after ribbon is assigned, so the Init call inside this command skips this
                // block and does not recurse.
                AcLm_layman_RibbonTab();

                // Ribbon bei einlesen der FileWorkspace neu laden
                Application tbAppInstance = Application.Active;
                // When no active application exists, no reload handler is attached. Later Init
                // calls do not retry, because ribbon is already set.
                if (tbAppInstance != null)
                {
                    tbAppInstance.WorkspaceOpened += new EventHandler(tbAppInstance_WorkspaceOpened);
                }
            }
        }

        private static void tbAppInstance_WorkspaceOpened(object sender, EventArgs e)
        {
            // Runs on each workspace open, reloading the ribbon content from that workspace's
            // settings.
            ribbon.LoadFromTBSettings();
        }

        [CommandMethod("AC_FLM_CMDLIST")]
        public static void AcLm_lm_CmdList()
        {
            Ac.WriteMessage("AcMgLayerManager - AcLm_layman_CmdList:");
            Ac.WriteMessage("Ac_layman");
            Ac.WriteMessage("AcLm_layman_Remove");
            Ac.WriteMessage("---");
            // Prints the setting command names between the separators.
            foreach (var command in Commands.GetAllCommands())
            {
                Ac.WriteMessage(command);
            }
            Ac.WriteMessage("---");
            Ac.WriteMessage("AcLm_layman_RibbonTab");
            Ac.WriteMessage("AcLm_layman_RemoveRibbon");
        }

        private static void DisplayError(Exception ex)
        {
            Ac.ErrorToCmdLine(ex);
        }

        [CommandMethod("Ac_layman")]
        public static void Ac_layman()
        {
            try
            {
                LayerManagerCommands.Init();

                // Shows the layer panel, then writes the settings file only when none exists, so
                // an existing file is kept.
                ribbon.AcLayerPanelCommand();
                m_acMgLayerMan.SaveDMSettingsIfNotExists();
            }
            catch (Exception ex)
            {
                DisplayError(ex);
            }

        }
        [CommandMethod("Ac_LaymanLoaded")]
        public static void Ac_LaymanLoaded()
        {
            try
            {
                LayerManagerCommands.Init();
                Ac.WriteMessageToCmdLine("AcLaymanLoaded");
             }
            catch (Exception ex)
            {
                DisplayError(ex);
            }

        }

        [CommandMethod("AcLm_layman_Remove")]
        public static void AcLm_layman_Remove()
        {
            try
            {
                LayerManagerCommands.Init();
                // Deletes the settings file before removing the panel. Ac_layman or the ribbon-tab
                // command then writes it again through SaveDMSettingsIfNotExists.
                m_acMgLayerMan.RemoveDMSettingsFile();
                AcRibbon.RemovePanelCommand();
            }
            catch (Exception ex)
            {
                DisplayError(ex);
            }
        }
        [CommandMethod("AcLm_layman_RibbonTab")]
        public static void AcLm_layman_RibbonTab()
        {
            try
            {
                LayerManagerCommands.Init();

                ribbon.AcRibbonTabCommand();
                m_acMgLayerMan.SaveDMSettingsIfNotExists();
            }
            catch (Exception ex)
            {
                DisplayError(ex);
            }
        }
        [CommandMethod("AcLm_layman_RemoveRibbon")]
        public static void AcLm_layman_RemoveRibbon()
        {
            try
            {
                LayerManagerCommands.Init();
                m_acMgLayerMan.RemoveDMSettingsFile();
                AcRibbon.RemoveAcRibbonCommand();
            }
            catch (Exception ex)
            {
                DisplayError(ex);
            }
        }

        [CommandMethod("AC_FLM_RERVERT")]
        public static void RevertSettings()
        {
            // Unlike the ribbon commands, this runs without Init and without a catch, so
            // exceptions propagate.
            FdoLayerManagerActionController.GetInstance().RevertSetting();
        }


        [CommandMethod("AC_FLM_OPENSETTINGS")]
        public static void AcLm_layman_OpenSettingsMan_Command()
        {
            FdoLayerManagerController controller = FdoLayerManagerController.GetInstance();
            string fileName = controller.ShowOpenFileDialog();
            // A cancelled dialog or empty name ends the command before anything is written.
            if (string.IsNullOrEmpty(fileName))
                return;

            // The chosen file is recorded before its definition is read, so it stays recorded even
            // when no definition is found.
            FdoLayerManagerTbSettingsController.WriteSettings(fileName);

            var definitionToDisplay = controller.GetDefinitionToDisplay(fileName);
            // Adds an item for the definition to the first ribbon combo and makes it current,
            // using the ribbon built by an earlier Init.
            if (definitionToDisplay != null)
            {
                // Display Setting Active im Ribbon setzen
                AcRibbon.SetCurrentCommandItemCombo1(ribbon.CreateAndAddRibbonCommandItem1(definitionToDisplay, fileName));
            }
        }

        [CommandMethod("AC_FLM_SETALLSETTINGS")]
        public static void AcLm_layman_SetSettings_Command()
        {
            // Nothing is applied when no item is selected or its Tag is not a setting.
            var setting = GetComboBoxItem();
            if (setting != null)
            {
                FdoLayerManagerActionController.GetInstance().ApplySetting(setting);
            }
        }

        [CommandMethod("AC_FLM_SETSELECTABLE")]
        public static void AcLm_layman_SetSelectable_Command()
        {
            var setting = GetComboBoxItem();
            if (setting != null)
            {
                FdoLayerManagerActionController.GetInstance().ApplySettingSetSelectable(setting);
            }
        }

        [CommandMethod("AC_FLM_SETVISIBLE")]
        public static void AcLm_layman_SetVisible_Command()
        {
            var setting = GetComboBoxItem();
            if (setting != null)
            {
                FdoLayerManagerActionController.GetInstance().ApplySettingSetVisible(setting);
            }
        }

        /// <summary>
        /// The as casts turn a current item that is not a RibbonItem, or a Tag of another type,
        /// into null instead of an exception.
        /// </summary>
        private static FdoLayerManagerSetting GetComboBoxItem()
        {
            var item = ribbon.GetCurrentCommandItemCombo2() as Autodesk.Windows.RibbonItem;
            if (item != null && item.Tag != null)
            {
                return item.Tag as FdoLayerManagerSetting;
            }
            return null;
        }
    }

}
