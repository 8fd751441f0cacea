/*
 * Keeps a pressure-zone dialog's DISPLAY_COLOR_DECIMAL field in step with its DISPLAY_COLOR field.
 * When a record is inserted or updated and the colour text was changed in that edit, the text is
 * parsed as six hex digits and the number is written back as a decimal string. GetColorLongValue
 * does the parsing and returns null for anything it cannot read, in which case the decimal field
 * keeps its old value. LicenseAvailable ties the plug-in to the license named by its own
 * assembly's product attribute.
 */
using System;

using Autodesk.Map.IM.Config;

using log4net;

using System.Linq;
using System.Reflection;

using BELDERIX.IM.API.Licensing;
using BELDERIX.API.Core.Products;


using BELDERIX.IM.CH.Water.Properties;
using Product = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.CH.Water.DialogPlugIns
{
    public class PressureZoneDialogPlugIn : Autodesk.Map.IM.Forms.DialogPlugIn
    {
        #region Standard Eventhook
        private ILog logger;
        private bool isMapConnected;
        #endregion //Standard Eventhook

        public PressureZoneDialogPlugIn()
        {
            // Topobase it is running
            if (ProductInfo.CurrentlyRunning == Product.Mapsuite)
            {
                isMapConnected = true;    // Topobase it is running
            }

            Load += new EventHandler(PressureZoneDialogPlugIn_Load);
            RecordUpdating += new Autodesk.Map.IM.Forms.Events.RecordModifyCancelEventHandler(PressureZoneDialogPlugIn_RecordUpdating);
            // Inserts go through the same handler as updates, so a new record also gets its
            // decimal colour filled in, not only an edited one.
            RecordInserting += new Autodesk.Map.IM.Forms.Events.RecordModifyCancelEventHandler(PressureZoneDialogPlugIn_RecordUpdating);
        }

        /// <summary>
        /// Test to make sure license is active or valid
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var model = GetType().Assembly;

            var attr = model.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault();
            string productName = attr.Product;
            var product = ProductManager.GetInstance().GetProductByName(productName);
            string productTitle = product?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(model, productTitle, Resources.genModulName);
        }

        private void PressureZoneDialogPlugIn_Load(object sender, EventArgs e)
        {
            logger = LogManager.GetLogger(GetType());
        }

        private void PressureZoneDialogPlugIn_RecordUpdating(object sender, Autodesk.Map.IM.Forms.Events.RecordModifyCancelEventArgs e)
        {
            // Nothing is written unless the user changed the colour in this edit; an empty colour,
            // or one that fails to parse, also leaves DISPLAY_COLOR_DECIMAL untouched.
            if (Dialog.Controls.Item("DISPLAY_COLOR").ValueChanged)
            {
                string colorInput = Dialog.Controls.Item("DISPLAY_COLOR").Value;

                if (!string.IsNullOrEmpty(colorInput))
                {
                    long? colorValue = GetColorLongValue(colorInput);

                    if (colorValue != null)
                    {
                        Dialog.Controls.Item("DISPLAY_COLOR_DECIMAL").Value = Convert.ToString((long)colorValue);
                    }
                }
            }
        }

        /// <summary>
        /// returns long from hex color string
        /// </summary>
        /// <param name="hexValue">A hex color string</param>
        public static long? GetColorLongValue(string hexValue)
        {
            long? longValue = null;

            if (string.IsNullOrEmpty(hexValue))
            {
                return longValue;
            }
            if (hexValue.StartsWith("#"))
            {
                hexValue = hexValue.Substring(1);
            }
            if (hexValue.Length != 6)
            {
                return longValue;
            }

            // Prefixing FF sets the top byte of the 32-bit value, so every accepted input lands
            // between 0xFF000000 and 0xFFFFFFFF; e.g. "#1A2B3C" becomes "FF1A2B3C", which converts
            // to 4279905084.
            hexValue = "FF" + hexValue;

            try
            {
                // Non-hex characters, as in "12G456", make Convert.ToInt64 throw a
                // FormatException, which is caught below and turned into null.
                longValue = Convert.ToInt64(hexValue, 16);
            }
            catch (Exception ex)
            {
                var exMessage = ex.Message;
                longValue = null;
            }


            return longValue;
        }
    }
}
