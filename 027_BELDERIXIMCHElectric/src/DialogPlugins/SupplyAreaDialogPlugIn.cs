using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using System;
using System.Linq;
using System.Reflection;
using BELDERIX.IM.CH.Electric.Properties;

namespace BELDERIX.IM.CH.Electric.DialogPlugins
{
    /// <summary>
    /// Dialog plug-in for the supply area feature that keeps the decimal display colour in step
    /// with the hex colour whenever a record is saved.
    /// </summary>
    public class SupplyAreaDialogPlugIn : DialogPlugIn
    {
        public SupplyAreaDialogPlugIn()
        {
            RecordUpdating += SupplyAreaDialogPlugIn_RecordUpdating;
            RecordInserting += SupplyAreaDialogPlugIn_RecordUpdating;
        }

        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            // Returns the result of activating the licence for this assembly under the product
            // title looked up from its product attribute; the title is null when no product of
            // that name is registered.
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName, false, false);
        }

        private void SupplyAreaDialogPlugIn_RecordUpdating(object sender, RecordModifyCancelEventArgs e)
        {
            // Only a changed hex colour is converted, so an unchanged record leaves any existing
            // decimal value untouched.
            if (Dialog.Controls["DISPLAY_COLOR"].ValueChanged)
            {
                string colorHexValue = Dialog.Controls["DISPLAY_COLOR"].Value;
                if (!string.IsNullOrEmpty(colorHexValue))
                {
                    long? longValue = GetColorLongValue(colorHexValue);
                    // A null result means the hex text was not a valid six-digit colour; the
                    // decimal field then keeps its previous value rather than being cleared.
                    if (longValue != null)
                    {
                        Dialog.Controls["DISPLAY_COLOR_DECIMAL"].Value = longValue.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Converts a hex color string to a long value.
        /// For example "rrggbb" is converted to to long value "aarrggbb", where the alpha value is always "FF" (255).
        /// </summary>
        /// <param name="hexValue">A hex color.</param>
        public static long? GetColorLongValue(string hexValue)
        {
            if (string.IsNullOrEmpty(hexValue))
            {
                return null;
            }

            // A single leading "#" is accepted, so "#00FF00" and "00FF00" give the same result.
            if (hexValue.StartsWith("#"))
            {
                hexValue = hexValue.Substring(1);
            }

            // Only the six-digit "rrggbb" form is accepted; three-digit or eight-digit forms
            // return null.
            if (hexValue.Length != 6)
            {
                return null;
            }

            try
            {
                // Prefixing "FF" sets alpha to 255, e.g. "00FF00" becomes 0xFF00FF00 = 4278255360;
                // the result always fits in a long.
                return Convert.ToInt64("FF" + hexValue, 16);
            }
            catch { }

            // Reached when the six characters are not all hex digits, for example "GG0000", which
            // makes the conversion throw.
            return null;
        }
    }
}
