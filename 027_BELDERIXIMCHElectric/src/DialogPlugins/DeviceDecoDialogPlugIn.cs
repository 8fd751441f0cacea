/*
 * Adds a map-selection button to the dialog that lets the user pick an EL_GROUND or EL_TRANSFORMER
 * feature for the current device record through ChooseAndAssignFeatureCommand, with FID_DEVICE as
 * the attribute name. The button is created on Load and kept in a list of disposables. Unload
 * clears that list and disposes each item, so buttons from one load do not pile up across dialog
 * loads.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.ImageResources.Tiff;
using BELDERIX.API.Core;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Controllers;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Electric.Properties;
using System;
using Autodesk.Map.IM.Forms.Events;
using AttributesChangedEventArgs = Autodesk.Map.IM.Forms.Events.AttributesChangedEventArgs;
using AttributesChangedEventHandler = Autodesk.Map.IM.Forms.Events.AttributesChangedEventHandler;

namespace BELDERIX.IM.CH.Electric.DialogPlugins
{
    public sealed class DeviceDecoDialogPlugIn : DialogPlugIn
    {
        /// <summary>
        /// Owns the created buttons until Unload disposes them.
        /// </summary>
        private readonly List<System.IDisposable> apiButtons = new List<System.IDisposable>();

        public DeviceDecoDialogPlugIn()
        {
            Load += DeviceDeco_Load;
            Unload += DeviceDeco_Unload;
        }

        /// <summary>
        /// Resolves the product title from the assembly's product attribute and hands it, together
        /// with the module name, to the license manager, whose answer decides availability.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
#pragma warning disable 162
            var assembly = GetType().Assembly;
            var productNameAttribute = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false).FirstOrDefault() as System.Reflection.AssemblyProductAttribute;
            var productFallbackName = productNameAttribute?.Product;
            var productDisplayName = ProductManager.GetInstance().GetProductByName(productFallbackName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productDisplayName, Resources.genModulName);
#pragma warning restore 162
        }

        private void DeviceDeco_Load(object sender, System.EventArgs e)
        {
            InitializeApiButtons();
        }
        
        private void DeviceDeco_Unload(object sender, System.EventArgs e)
        {
            // Disposes each button and empties the list, so the next Load starts fresh.
            ApiButtonsListHelper.ClearWithItemDisposal(apiButtons);
        }

        private void InitializeApiButtons()
        {
            AddApiButtons(CreateSelectFeatureApiButton());
        }
        
        private void AddApiButtons(DefaultApiControlButton createSelectFeatureApiButton)
        {
            // A null button is not stored, so Unload only disposes real instances.
            if (createSelectFeatureApiButton == null)
                return;

            apiButtons.Add(createSelectFeatureApiButton);
        }
        
        private DefaultApiControlButton CreateSelectFeatureApiButton()
        {
            // Binds to the $APIMAPSELECTDEVICEBUTTON control with a location image and empty
            // texts. It passes whether the map client is running, and MapSelectFeatureButtonClick
            // as the click handler.
            return DefaultApiControlButton.Create("$APIMAPSELECTDEVICEBUTTON", TiffFactory.GetImage(TiffNames.TabLocation, true, false), string.Empty, string.Empty, MapRuntimeEnvironment.IsAutodeskMapClientRunning(), Dialog, MapSelectFeatureButtonClick);
        }

        private void MapSelectFeatureButtonClick(object arg1, System.EventArgs arg2)
        {
            // Only features of these two classes can be chosen.
            var selectableFeatureClassNames = new[]
            {
                "EL_GROUND",
                "EL_TRANSFORMER"
            };
            // The feature is fetched fresh by the current record's FID, so it reflects the stored
            // state when the button is clicked.
            var deviceFeature = Dialog.FeatureClass.GetFeature(Dialog.Record.Fid());
            var chooseAndAssignFeatureSettings = new ChooseAndAssignFeatureSettings(Dialog, deviceFeature, selectableFeatureClassNames, "FID_DEVICE", ChooseFeatureControllerFactory.CreateChooseElectricOnlyUtilityPointFeatureController(), true);
            var command = new ChooseAndAssignFeatureCommand();
            command.Execute(chooseAndAssignFeatureSettings);
        }
    }
}
