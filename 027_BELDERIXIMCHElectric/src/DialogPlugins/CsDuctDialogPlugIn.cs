/*
 * Adds two buttons to a dialog that open the segment or duct feature related to the current
 * record. On Load the plug-in wraps the controls named $APISHOWRELDUCTSEGMENT and
 * $APISHOWRELDUCTDUCT. Each control that exists in the dialog is styled, given a click handler and
 * given a caption. A click follows a chain from the current record's FID: FID_SEGMENT_DUCT leads
 * to an EL_SEGMENT_DUCT row, and FID_SEGMENT or FID_DUCT on that row leads to an EL_SEGMENT or
 * EL_DUCT feature, which is opened in a dialog. A missing link anywhere in the chain yields null,
 * and then nothing opens.
 */
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Controllers;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.Linq;
using BELDERIX.IM.CH.Electric.Properties;
using AttributesChangedEventArgs = Autodesk.Map.IM.Forms.Events.AttributesChangedEventArgs;
using AttributesChangedEventHandler = Autodesk.Map.IM.Forms.Events.AttributesChangedEventHandler;
namespace BELDERIX.IM.CH.Electric.DialogPlugins
{
    public sealed class CsDuctDialogPlugIn : DialogPlugIn
    {
        /// <summary>
        /// Stays null until Load runs IntializeApiControls, which assigns both button wrappers.
        /// </summary>
        private BelderixApiControl<Button> showDuctSegmentButton;
        private BelderixApiControl<Button> showDuctButton;
        public CsDuctDialogPlugIn()
        {
            Load += CsDuct_Load;
        }
        /// <summary>
        /// Reads the product name from the assembly's AssemblyProductAttribute and looks up its
        /// display title. A missing attribute or an unknown product passes a null title to
        /// ActivateLicenseV4, whose result decides whether the plug-in is available.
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
        private void CsDuct_Load(object sender, System.EventArgs e)
        {
            IntializeApiControls();
        }
        private void IntializeApiControls()
        {
            // New wrappers are built on every Load, so the fields always point at the current
            // dialog's controls.
            showDuctSegmentButton = new BelderixApiControl<Button>("$APISHOWRELDUCTSEGMENT", Dialog);
            showDuctButton = new BelderixApiControl<Button>("$APISHOWRELDUCTDUCT", Dialog);
            // A dialog layout without this control gets no handler and no caption; the wrapper is
            // kept but stays inert.
            if (showDuctSegmentButton.HasControl())
            {
                showDuctSegmentButton.ApplyStandard();

                showDuctSegmentButton.Invoke(button => button.Click += ShowDuctSegment);
                showDuctSegmentButton.Invoke(button => button.Text = Resources.CsDuctDialogPlugIn_ShowSegmentButtonText);
            }

            if (showDuctButton.HasControl())
            {
                showDuctButton.ApplyStandard();

                showDuctButton.Invoke(button => button.Click += ShowDuct);
                showDuctButton.Invoke(button => button.Text = Resources.CsDuctDialogPlugIn_ShowDuctButtonText);
            }
        }
        private void ShowDuct(object sender, System.EventArgs e)
        {
            // Without an available record there is no FID to start the lookup chain from.
            if (!Dialog.Record.Available)
                return;

            ShowFeature(FindDuctOrDefault(Dialog.Record.Fid()));
        }
        private void ShowFeature(Feature feature)
        {
            // A null result from any lookup step ends here silently, with no dialog and no
            // message.
            if (feature != null)
                Document.OpenDialogAndActivateFirst(new[] { feature }.ToFeatureList());
        }
        private void ShowDuctSegment(object sender, System.EventArgs e)
        {
            if (!Dialog.Record.Available)
                return;

            ShowFeature(FindSegmentOrDefault(Dialog.Record.Fid()));
        }
        private Feature FindSegmentDuctFeatureOrDefault(long fidCsDuct)
        {
            var csDuctFeature = Dialog.FeatureClass.GetFeature(fidCsDuct);
            if (csDuctFeature == null)
                return null;

            var segmentDuctFidAttribute = csDuctFeature.Attributes["FID_SEGMENT_DUCT"]?.Value; // EL_CS_DUCT
            // The attribute is null if the column is missing, and DBNull if the row has no link;
            // both stop the chain.
            if (segmentDuctFidAttribute == null || segmentDuctFidAttribute is System.DBNull)
                return null;

            // The null-conditional gives null when the connection has no EL_SEGMENT_DUCT class,
            // which the caller treats as not found.
            var segmentDuctFeature = Dialog.Connection.FeatureClasses["EL_SEGMENT_DUCT"]?.GetFeature(System.Convert.ToInt32(segmentDuctFidAttribute)); // EL_SEGMENT_DUCT
            return segmentDuctFeature;
        }
        /// <summary>
        /// Shared second half of the chain. parentAttributeName picks the FID column on the
        /// segment-duct row, and featureClassName picks the class that FID is looked up in.
        /// </summary>
        private Feature FindFeatureOrDefault(long fidCsDuct, string featureClassName, string parentAttributeName) // SEGMENT, DUCT
        {
            var segmentDuctFeature = FindSegmentDuctFeatureOrDefault(fidCsDuct);
            // A segment-duct row whose chosen column is DBNull returns null before ValueLong is
            // read.
            if (segmentDuctFeature == null || segmentDuctFeature.Attributes[parentAttributeName].IsDBNull)
                return null;

            var segmentOrDuctFid = segmentDuctFeature.Attributes[parentAttributeName].ValueLong; // EL_SEGMENT, EL_DUCT
            var segmentOrDuctFeature = Dialog.Connection.FeatureClasses[featureClassName].GetFeature(segmentOrDuctFid);
            return segmentOrDuctFeature;
        }
        private Feature FindDuctOrDefault(long fidCsDuct)
        {
            return FindFeatureOrDefault(fidCsDuct, "EL_DUCT", "FID_DUCT");
        }
        private Feature FindSegmentOrDefault(long fidCsDuct)
        {
            return FindFeatureOrDefault(fidCsDuct, "EL_SEGMENT", "FID_SEGMENT");
        }
    }
}
