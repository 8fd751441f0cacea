/*
 * Adds a copy button and a record check on AREA for seepage-area dialogs, both built on
 * GetExactArea. That method maps the current feature's FID to a WW_SEEPAGE_AREA_TCEN row. It then
 * takes that row's FID_TSUR to a WW_SEEPAGE_AREA_TSUR row and reads EXACT_AREA. GetCurrentFeature
 * supplies the feature by reloading the dialog's record. A mismatch raises a warning on the AREA
 * control, and the button copies the value into AREA before refreshing the dialog record.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.DialogControls;
using Autodesk.Map.IM.Forms.Events;
using static Autodesk.Map.IM.ImageResources.Desktop.Icons;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Wastewater.Extensions;
using BELDERIX.IM.CH.Wastewater.Properties;
using System;
using System.Linq;
using System.Reflection;

namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns
{
    public class WwAdSeepageAreaDialogPlugin : DialogPlugIn
    {
        /// <summary>
        /// The copy button's control name, shared with the other area plug-ins.
        /// </summary>
        private const string buttonCopyAreaName = "$WWCOPYAREA";
        private Button buttonCopyArea;

        /// <summary>
        /// Finds the registered product named by the assembly's product attribute. It activates the
        /// license with its Title, or null if it is unknown, plus the module name resource.
        /// </summary>
        public override sealed bool LicenseAvailable()
        {
            var assembly = this.GetType().Assembly;
            var product = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var customProduct = ProductManager.GetInstance().GetProductByName(product);
            var productName = customProduct?.Title;

            bool result = LicenseManager.GetInstance().ActivateLicenseV4(assembly, productName, Resources.genModulName);

            return result;
        }

        public override void OnInitComplete(object sender, EventArgs e)
        {
            // Tooltip text comes from the municipality resources.
            buttonCopyArea = buttonCopyArea.InitializeButton(base.Dialog, buttonCopyAreaName, Resources.WwAdMunicipality_CopyAreaToolTip, Copy16.ToBitmap(), buttonCopyArea_Click);
        }

        public override void OnRecordChecking(object sender, RecordCheckingEventArgs e)
        {
            var feature = GetCurrentFeature();

            if (feature == null) return;

            // Exceptions inside the comparison are discarded, so they add no warning.
            try
            {
                // No tolerance is applied. Since failed lookups return 0, any non-zero AREA on an
                // unlinked feature also triggers the warning.
                if (feature.Attributes.Get("AREA").ValueDouble != this.GetExactArea(feature))
                {
                    var areaControl = base.Dialog.Controls.Item("AREA");
                    // If the dialog has no AREA control, the mismatch goes unreported.
                    if (areaControl != null)
                    {
                        e.AddWarning(areaControl, Resources.WwAdMunicipality_CheckArea_Warning);
                    }
                }
            }
            catch { }
        }

        private double GetExactArea(Feature feature)
        {
            try
            {
                var tsurFeatureClass = base.Document.Connection.FeatureClasses.Get("WW_SEEPAGE_AREA_TSUR");
                var tcenFeatureClass = base.Document.Connection.FeatureClasses.Get("WW_SEEPAGE_AREA_TCEN");

                // Walks all centroid features to find the one whose FID_CENTROID equals the
                // current FID.
                var tcenFeature = tcenFeatureClass.GetFeatures().FirstOrDefault(item => item.Attributes.Get("FID_CENTROID").ValueLong == feature.FID);

                // When either lookup finds nothing, a null dereference throws, and the catch
                // returns 0.
                return tsurFeatureClass.GetFeatures().FirstOrDefault(item => tcenFeature.Attributes.Get("FID_TSUR").ValueLong == item.FID).Attributes.Get("EXACT_AREA").ValueDouble;
            }
            catch
            {
                return 0;
            }
        }

        private Feature GetCurrentFeature()
        {
            try
            {
                // Reloads the feature by the record's FID. Any exception becomes null.
                return base.Dialog.FeatureClass.GetFeature(base.Dialog.Record.Fid());
            }
            catch
            {
                return null;
            }
        }

        private void buttonCopyArea_Click(object sender, EventArgs e)
        {
            var feature = GetCurrentFeature();
            if (feature == null) return;

            var exactArea = GetExactArea(feature);
            // Guards against the 0 failure value and non-positive areas, leaving AREA unchanged in
            // both cases.
            if (exactArea <= 0) return;

            feature.Attributes.Get("AREA").Value = exactArea;

            // Writes straight to the feature class, then reloads the dialog record so that it
            // shows the new area and does not save the old one back.
            feature.FeatureClass.UpdateFeature(ref feature);
            base.Dialog.Record.Refresh();
        }
    }
}
