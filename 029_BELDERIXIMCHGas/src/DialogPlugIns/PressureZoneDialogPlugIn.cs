/*
 * Keeps a decimal copy of a hex colour in step with the dialog. Whenever a record is inserted or
 * updated and DISPLAY_COLOR has changed, the hex text goes through GetColorLongValue. A non-null
 * result is written to DISPLAY_COLOR_DECIMAL.
 */
using System;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Gas.Properties;

namespace BELDERIX.IM.CH.Gas.DialogPlugIns
{
    public class PressureZoneDialogPlugIn : DialogPlugIn
    {
        public PressureZoneDialogPlugIn()
        {
            // One handler serves both updates and inserts, because the conversion is the same for
            // both.
            this.RecordUpdating += PressureZoneDialogPlugIn_RecordUpdating;
            this.RecordInserting += PressureZoneDialogPlugIn_RecordUpdating;
        }

        public sealed override bool LicenseAvailable()
        {
            var thisProductCode = GetType().Assembly;
            var productAttribute = thisProductCode.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault();
            string product = productAttribute.Product;

            var manager = ProductManager.GetInstance();
            var p = manager.GetProductByName(product);
            string pTitle = p?.Title;

            bool check = LicenseManager.GetInstance()
                .ActivateLicenseV4(thisProductCode, pTitle, Resources.genModulName, false, false);

            return check;
        }

        private void PressureZoneDialogPlugIn_RecordUpdating(object sender, RecordModifyCancelEventArgs e)
        {
            // Only a changed, non-empty colour is converted; when the conversion yields null the
            // decimal field keeps its previous value.
            if (Dialog.Controls.Item("DISPLAY_COLOR").ValueChanged)
            {
                var hexColor = Dialog.Controls.Item("DISPLAY_COLOR").Value;
                if (!String.IsNullOrEmpty(hexColor))
                {
                    long? colorLong = GetColorLongValue(hexColor);
                    if (colorLong != null)
                    {
                        Dialog.Controls.Item("DISPLAY_COLOR_DECIMAL").Value = Convert.ToString(colorLong.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for null or empty input. It also returns null when six characters do not
        /// remain after an optional leading #, and for non-hex characters, whose parse exception is
        /// caught.
        /// </summary>
        public static long? GetColorLongValue(string hexValue)
        {
            long? colorLong = null;
            if (string.IsNullOrEmpty(hexValue))
            {
                return colorLong;
            }

            if (hexValue.StartsWith("#"))
            {
                hexValue = hexValue.Substring(1);
            }
            
            if (hexValue.Length != 6)
            {
                return colorLong;
            }

            // The top byte becomes FF before parsing. So #FF0000 turns into FFFF0000, which is
            // 4294901760, and 00FF00 turns into FF00FF00, which is 4278255360. Eight hex digits
            // always fit in a long.
            hexValue = "FF" + hexValue;


            try
            {
                colorLong = Convert.ToInt64(hexValue, 16);
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                colorLong = null;
            }

            return colorLong;
        }
    }
}
