/*
 * Adds behaviour to the connector feature dialog: model-attribute checks, a coordinates label, and
 * a devices submenu that creates service points, luminaires or minor consumers linked to a
 * connector. Each device type has a create entry and a digitize entry. The create entry places a
 * new device on the geometry of each connector that the multi-execution helper processes. The
 * digitize entry lets the user draw one device, and these entries are added only while the map
 * client runs. Either way the new device's FID_STRUCTURE is set to the connector FID, and a dialog
 * is opened on the new devices. The submenu is enabled only in new-entry mode.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using BELDERIX.API.Core.Products;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Utilities;
using Autodesk.Map.IM.Utilities.App;

using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.API.MultiExecution;

using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.Linq;
using log4net;
using MenuItem = Autodesk.Map.IM.Forms.MenuItem;

namespace BELDERIX.IM.CH.Electric.DialogPlugIns
{
    public sealed class ConnectorDialogPlugIn : DialogPlugIn, DialogPlugins.IModelDialogPlugin
    {
        public DialogPlugins.ModelAttributesCheckerSettings ModelAttributesCheckerSettings { get; }
        public ILog Logger { get => logger; }

        /// <summary>
        /// Built anew on each InitMenu call; the mode-change handler toggles its Enabled state.
        /// </summary>
        private MenuItem DeviceMenuItem { get; set; }

        private readonly DialogPlugins.ModelAttributesChecker modelAttributesChecker = new();
        /// <summary>
        /// Configured for the EL_STR_POINT class with its FID_ATTR and FID link columns. It is
        /// initialised on load and its label is reloaded after every record check.
        /// </summary>
        private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;
        private ILog logger;

        public ConnectorDialogPlugIn()
        {
            ModelAttributesCheckerSettings = new DialogPlugins.ModelAttributesCheckerSettings("EL_CONNECTOR", "EL_CONNECTOR_MODEL", DialogPlugins.ModelAttributesCheckerSettings.DefaultIgnoreAttributeNames);
            dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "EL_STR_POINT", "FID_ATTR", "FID");

            Load += Connector_Load;
            RecordChecking += Connector_RecordChecking;
            InitMenu += InitializeMenus;
            ModeChanged += Connector_ModeChanging;
        }

        public sealed override bool LicenseAvailable()
        {
            Assembly masterDataExtendingPlugin = GetType().Assembly;
            string productName = masterDataExtendingPlugin.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string productDisplayName = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(masterDataExtendingPlugin, productDisplayName, Properties.Resources.genModulName);
        }

        private void Connector_ModeChanging(object sender, EventArgs e)
        {
            // Enabled in NewEntry mode only, and disabled in every other mode.
            DeviceMenuItem.Enabled = Dialog.Mode == DialogMode.NewEntry;
        }

        private void InitializeMenus(object sender, MenuEventArgs e)
        {
            // Three device classes, each with one create entry and one digitize entry. The list
            // order is the order in which the entries appear in the submenu.
            List<DialogPlugins.ConnectorMenuItem> menuItems =
            [
                CreateConnectorMenuItem("EL_SERVICE_POINT", Properties.Resources.dmServicePoint, Properties.Resources.ConnectorDialogPlugInCreateServicePoint, false),
                CreateConnectorMenuItem("EL_SERVICE_POINT", Properties.Resources.dmServicePoint, Properties.Resources.ConnectorDialogPlugInDigitizeServicePoint, true),
                CreateConnectorMenuItem("EL_LIGHT", Properties.Resources.dmLuminaire, Properties.Resources.ConnectorDialogPlugInCreateLuminaire, false),
                CreateConnectorMenuItem("EL_LIGHT", Properties.Resources.dmLuminaire, Properties.Resources.ConnectorDialogPlugInDigitizeLuminaire, true),
                CreateConnectorMenuItem("EL_MINOR_CONSUMER", Properties.Resources.dmMinorConsumer, Properties.Resources.ConnectorDialogPlugInCreateMinorConsumer, false),
                CreateConnectorMenuItem("EL_MINOR_CONSUMER", Properties.Resources.dmMinorConsumer, Properties.Resources.ConnectorDialogPlugInDigitizeMinorConsumer, true),
            ];

            DeviceMenuItem = new MenuItem("EL_CONNECTOR_CREATE_DEVICES_MENU");

            foreach (DialogPlugins.ConnectorMenuItem connectorMenuItem in menuItems)
            {
                AddMenuItem(DeviceMenuItem, connectorMenuItem);
            }

            e.Menu.MenuItems.Add(DeviceMenuItem, Properties.Resources.ConnectorDialogPlugInMenuDevices);
        }

        private void AddMenuItem(MenuItem deviceMenuItem, DialogPlugins.ConnectorMenuItem connectorMenuItem)
        {
            // Digitize entries are dropped outside the map client, so the submenu may hold only
            // the three create entries.
            if (IsDigitizeDisabled(connectorMenuItem))
            {
                return;
            }

            MenuItem currentMenuItem = new MenuItem();
            // The lambda captures this entry's settings, so each menu item creates or digitizes
            // its own device class.
            currentMenuItem.Click += (object sender, MenuItemClickEventArgs args) => AddObjectToConnector(connectorMenuItem, sender, args);

            deviceMenuItem.MenuItems.Add(currentMenuItem, connectorMenuItem.MenuCaption);
        }

        private static bool IsDigitizeDisabled(DialogPlugins.ConnectorMenuItem connectorMenuItem)
        {
            // True only for digitize entries while the map client is not running.
            return connectorMenuItem.DigitizeModeEnabled && !MapRuntimeEnvironment.IsAutodeskMapClientRunning();
        }

        private void AddObjectToConnector(DialogPlugins.ConnectorMenuItem connectorMenuItem, object sender, MenuItemClickEventArgs arguments)
        {
            if (connectorMenuItem.DigitizeModeEnabled)
            {
                DigitizeDevice(connectorMenuItem);
            }
            else
            {
                CreateDevice(connectorMenuItem);
            }
        }

        /// <summary>
        /// Returns silently when the device class is missing from the connection. Devices created
        /// by the callback are collected in utilityFeatures. After the helper finishes, the
        /// document is refreshed and a dialog is opened on the collected devices.
        /// </summary>
        private void CreateDevice(DialogPlugins.ConnectorMenuItem connectorMenuItem)
        {
            FeatureClass deviceFeatureClass = Dialog.Connection.FeatureClasses[connectorMenuItem.FeatureClassName];
            if (deviceFeatureClass == null) return;

            string message = string.Format(Properties.Resources.ConnectorDialogPlugInCreateDevicesProgressbarText, connectorMenuItem.FeatureCaption);
            string caption = Properties.Resources.ConnectorDialogPlugInCreateDevicesProgressbarTitle;
            const string featureClassName = "EL_CONNECTOR";

            List<UtilityFeature> utilityFeatures = [];

            MultiExecutionHelper.Execute(new MultiExecutionSettings(Dialog, logger, message, caption, featureClassName, Properties.Resources.genModulName,
            (Feature feature, MultiExecutionHandler multiExecutionHandler, MultiExecutionSettings multiExecutionSettings) =>
            {
                Feature executionResultFeature = feature;

                // Connectors without a utility feature or a geometry feature are passed through
                // unchanged and get no device.
                UtilityFeature connectorUtilityFeature = feature.GetUtilityFeatureFromAttributeFeature();               
                if (HasUtililtyFeatureGeomFeature(connectorUtilityFeature))
                {
                    UtilityFeatureClass serviceUtilityFeatureClass = UtilityFeatureClassFactory.GetInstance(deviceFeatureClass);
                    UtilityFeature serviceUtilityFeature = serviceUtilityFeatureClass.Create();
                    // The new device is placed on the connector's geometry before it is inserted.
                    serviceUtilityFeature.GeomFeature.Geometry = connectorUtilityFeature.GeomFeature.Geometry;

                    // Only devices whose insert succeeds are linked to the connector and collected
                    // for the dialog.
                    if (serviceUtilityFeatureClass.InsertFeature(serviceUtilityFeature))
                    {
                        AssignConnectorFid(serviceUtilityFeature.AttrFeature, feature.FID);
                        utilityFeatures.Add(serviceUtilityFeature);
                    }
                }

                return new MultiExecutionResult(feature, executionResultFeature);
            }));

            // Refreshes the document before opening the dialog, so the new devices are shown with
            // it.
            Document.Refresh();
            Document.OpenDialogAndActivateFirst(utilityFeatures.Select(utility => utility.AttrFeature).ToFeatureList());
        }

        private static bool HasUtililtyFeatureGeomFeature(UtilityFeature connectorUtilityFeature)
        {
            return connectorUtilityFeature != null && connectorUtilityFeature.GeomFeature != null;
        }

        /// <summary>
        /// Writes the connector FID into FID_STRUCTURE and then saves the feature through its own
        /// feature class.
        /// </summary>
        private void AssignConnectorFid(Feature attrFeature, long fid)
        {
            attrFeature.TrySetAttributeValue("FID_STRUCTURE", fid);
            attrFeature.FeatureClass.UpdateFeature(ref attrFeature);
        }

        private UtilityFeature DigitizeFeature(string featureClassName)
        {
            UtilityFeature utilityFeature = UtilityFeatureClassFactory.GetInstance(Document.Connection.FeatureClasses[featureClassName]).Digitize(Document);
            return utilityFeature;
        }

        /// <summary>
        /// Links the drawn device to the connector of the current record. Nothing happens when the
        /// digitize call returns null.
        /// </summary>
        private void DigitizeDevice(DialogPlugins.ConnectorMenuItem connectorMenuItem)
        {
            UtilityFeature serviceUtilityFeature = DigitizeFeature(connectorMenuItem.FeatureClassName);
            if (serviceUtilityFeature != null)
            {
                AssignConnectorFid(serviceUtilityFeature.AttrFeature, Dialog.Record.Fid());
                // Wraps the single device in a list so that it goes through the same
                // dialog-opening path as batch creation.
                Document.OpenDialogAndActivateFirst(new List<UtilityFeature>() { serviceUtilityFeature }.Select(utility => utility.AttrFeature).ToFeatureList());
            }
        }

        private static DialogPlugins.ConnectorMenuItem CreateConnectorMenuItem(string featureClassName, string featureCaption, string menuCaption, bool digitizeModeEnabled)
        {
            return new DialogPlugins.ConnectorMenuItem()
            {
                FeatureCaption = featureCaption,
                FeatureClassName = featureClassName,
                MenuCaption = menuCaption,
                DigitizeModeEnabled = digitizeModeEnabled,
            };
        }

        private void Connector_Load(object sender, EventArgs e)
        {
            // The logger is set before the checker and the extension are initialised; CreateDevice
            // passes this logger to the multi-execution settings.
            logger = LogManager.GetLogger(GetType());
            modelAttributesChecker.Load(this);
            dialogPlugInCoordinatesExtension.InitControls();
        }

        private void Connector_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // The model check runs before the coordinates label is reloaded.
            modelAttributesChecker.Check(this, sender, e);
            dialogPlugInCoordinatesExtension.ReloadLabel();
        }
    }
}
