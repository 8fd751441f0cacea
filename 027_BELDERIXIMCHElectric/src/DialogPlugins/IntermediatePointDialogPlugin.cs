/*
 * Dialog plug-in that delegates coordinate handling to a DialogPlugInCoordinatesExtension. The
 * extension is set up for EL_STR_POINT, with FID_ATTR as the parent FID name and FID as the key.
 * Its controls are initialized on Load, and its label is reloaded on every RecordChecking event.
 */
using Autodesk.Map.IM.Forms;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.CH.Electric.Properties;
using System.Linq;
using Autodesk.Map.IM.Forms.Events;
using AttributesChangedEventArgs = Autodesk.Map.IM.Forms.Events.AttributesChangedEventArgs;
using AttributesChangedEventHandler = Autodesk.Map.IM.Forms.Events.AttributesChangedEventHandler;

namespace BELDERIX.IM.CH.Electric.DialogPlugins
{
    public sealed class IntermediatePointDialogPlugIn : DialogPlugIn
    {
        private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

        public IntermediatePointDialogPlugIn()
        {
            const string featureClassName = "EL_STR_POINT";
            const string parentFidName = "FID_ATTR";
            // Created once in the constructor, before any event fires, so both handlers can use it
            // without a null check.
            dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, featureClassName, parentFidName, "FID");
            Load += IntermediatePoint_Load;
            RecordChecking += IntermediatePoint_RecordChecking;
        }
        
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

        private void IntermediatePoint_Load(object sender, System.EventArgs e)
        {
            // Controls can only be wired once the dialog has loaded, so initialization waits for
            // Load.
            dialogPlugInCoordinatesExtension.InitControls();
        }
        
        private void IntermediatePoint_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // Reloads the label each time a record is checked, so it matches the record being
            // checked.
            dialogPlugInCoordinatesExtension.ReloadLabel();
        }
    }
}
