/*
 * Adds two buttons and two record checks to a dialog whose features carry AREA and AREA_HA. The
 * first button and CheckArea use GetExactArea, which follows the feature's FID through
 * WW_MUNICIPALITY_TCEN to a WW_MUNICIPALITY_TSUR row and reads EXACT_AREA. The second button and
 * CheckAreaHa derive AREA_HA from the stored AREA divided by 10000. Every path starts from
 * GetCurrentFeature, which reloads the dialog's record as a feature. Each button writes through
 * the feature class and then refreshes the dialog record.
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
    public class WwAdMunicipality : DialogPlugIn
    {
        /// <summary>
        /// Dialog control name of the button that copies EXACT_AREA into AREA.
        /// </summary>
        private const string buttonCopyAreaName = "$WWCOPYAREA";
        private Button buttonCopyArea;

        /// <summary>
        /// Dialog control name of the button that fills AREA_HA from AREA.
        /// </summary>
        private const string buttonCopyAreaHaName = "$WWCOPYAREAHA";
        private Button buttonCopyAreaHa;

        /// <summary>
        /// Resolves the assembly's product name to a registered product. It activates the license
        /// with that product's Title, or null if none matches, and the module name resource.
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
            buttonCopyArea = buttonCopyArea.InitializeButton(base.Dialog, buttonCopyAreaName, Resources.WwAdMunicipality_CopyAreaToolTip, Copy16.ToBitmap(), buttonCopyArea_Click);
            buttonCopyAreaHa = buttonCopyAreaHa.InitializeButton(base.Dialog, buttonCopyAreaHaName, Resources.WwAdMunicipality_CopyAreaHaToolTip, Copy16.ToBitmap(), buttonCopyAreaHa_Click);
        }

        /// <summary>
        /// Both checks run independently on the same reloaded feature, and each returns at once
        /// when it is null. A record can therefore get warnings on AREA, on AREA_HA, or on both.
        /// </summary>
        public override void OnRecordChecking(object sender, RecordCheckingEventArgs e)
        {
            var feature = GetCurrentFeature();

            CheckArea(e, feature);
            CheckAreaHa(e, feature);
        }

        private void CheckArea(RecordCheckingEventArgs e, Feature feature)
        {
            if (feature == null) return;

            try
            {
                // Compared with exact equality: a lookup failure returns 0, so any non-zero AREA
                // then draws the warning.
                if (feature.Attributes.Get("AREA").ValueDouble != this.GetExactArea(feature))
                {
                    var areaControl = base.Dialog.Controls.Item("AREA");
                    if (areaControl != null)
                    {
                        e.AddWarning(areaControl, Resources.WwAdMunicipality_CheckArea_Warning);
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Checks AREA_HA against the stored AREA, not against EXACT_AREA, so a correct AREA_HA can
        /// still sit beside a wrong AREA.
        /// </summary>
        private void CheckAreaHa(RecordCheckingEventArgs e, Feature feature)
        {
            if (feature == null) return;

            try
            {
                var area = feature.Attributes.Get("AREA").ValueDouble;
                var areaHaAttr = feature.Attributes.Get("AREA_HA");
                var areaHa = areaHaAttr.ValueDouble;
                // The attribute's Scale sets how many decimals both sides are rounded to before
                // they are compared.
                var scale = areaHaAttr.Scale;

                // Example: AREA 12345 gives 1.2345 ha, which rounds to 1.23 at scale 2, so a
                // stored AREA_HA of 1.23 passes. A scale outside the range Math.Round accepts
                // throws, and the catch below swallows it.
                if (Math.Round(areaHa, scale) != Math.Round(area / 10000, scale))
                {
                    var control = base.Dialog.Controls.Item("AREA_HA");
                    if (control != null)
                    {
                        e.AddWarning(control, Resources.WwAdMunicipality_CheckAreaHa_Warning);
                    }
                }
            }
            catch { }
        }

        private double GetExactArea(Feature feature)
        {
            try
            {
                var tsurFeatureClass = base.Document.Connection.FeatureClasses.Get("WW_MUNICIPALITY_TSUR");
                var tcenFeatureClass = base.Document.Connection.FeatureClasses.Get("WW_MUNICIPALITY_TCEN");

                // Scans the whole centroid class for the row whose FID_CENTROID matches the
                // current FID.
                var tcenFeature = tcenFeatureClass.GetFeatures().FirstOrDefault(item => item.Attributes.Get("FID_CENTROID").ValueLong == feature.FID);

                // A missing centroid row leaves tcenFeature null and makes the predicate throw. A
                // missing surface row makes the Attributes access throw. Either way the catch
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
                // Any exception while loading the feature by the record's FID is turned into null.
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
            // Zero doubles as the failure value of GetExactArea, so nothing is written when the
            // link cannot be followed.
            if (exactArea <= 0) return;

            feature.Attributes.Get("AREA").Value = exactArea;

            // The feature is persisted first and the dialog record is then reloaded, so the dialog
            // shows the stored value.
            feature.FeatureClass.UpdateFeature(ref feature);
            base.Dialog.Record.Refresh();
        }
        /// <summary>
        /// Uses AREA as it is stored. After the copy-area button has run, that includes the freshly
        /// copied value, so pressing the buttons in that order keeps AREA_HA consistent.
        /// </summary>
        private void buttonCopyAreaHa_Click(object sender, EventArgs e)
        {
            var feature = GetCurrentFeature();
            if (feature == null) return;

            var area = feature.Attributes.Get("AREA").ValueDouble;
            // Non-positive or missing areas (ValueDouble 0) leave AREA_HA untouched.
            if (area <= 0) return;

            // Converts square metres to hectares without rounding: 25000 becomes 2.5.
            feature.Attributes.Get("AREA_HA").Value = area / 10000.0;

            feature.FeatureClass.UpdateFeature(ref feature);
            base.Dialog.Record.Refresh();
        }
    }
}
