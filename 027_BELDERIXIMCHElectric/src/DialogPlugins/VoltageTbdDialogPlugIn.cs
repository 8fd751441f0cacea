/*
 * Keeps the DISPLAY_COLOR_DECIMAL control in step with the DISPLAY_COLOR control whenever a record
 * is inserted or updated. One handler serves both events: when the colour text was changed and is
 * not empty, ColorHelper turns it into a number, and that number is written as decimal text into
 * the second control.
 */
using System;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Graphic.Math;
using Autodesk.Map.IM.ImageResources;
using Autodesk.Map.IM.Settings;
using System.Reflection;
using System.Linq;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Functions;

namespace BELDERIX.IM.CH.Electric.DialogPlugIns
{
    public sealed class VoltageTbdDialogPlugIn : Autodesk.Map.IM.Forms.DialogPlugIn
    {
        public VoltageTbdDialogPlugIn()
        {
            // Subscribed to both RecordUpdating and RecordInserting, so new and edited records get
            // the same colour conversion.
            RecordUpdating += new RecordModifyCancelEventHandler(VoltageTbdDialogPlugIn_RecordUpdating);
            RecordInserting += new RecordModifyCancelEventHandler(VoltageTbdDialogPlugIn_RecordUpdating);
        }

        #region Overrides
        public override sealed bool LicenseAvailable()
        {
            Assembly assembly = this.GetType().Assembly;
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;

            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            return API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Properties.Resources.genModulName, false, false);
        }
        #endregion Overrides

        private void VoltageTbdDialogPlugIn_RecordUpdating(object sender, Autodesk.Map.IM.Forms.Events.RecordModifyCancelEventArgs e)
        {
            // An unchanged colour leaves DISPLAY_COLOR_DECIMAL as it is, so an existing decimal
            // value is not recalculated on every save.
            if (Dialog.Controls.Item("DISPLAY_COLOR").ValueChanged == true)
            {
                string hexColor = Dialog.Controls.Item("DISPLAY_COLOR").Value;

                if (string.IsNullOrEmpty(hexColor) == false)
                {                    
                    long? decimalColorValue = ColorHelper.GetColorLongValue(hexColor);

                    // A null result leaves the decimal control untouched; e.Cancel is never set,
                    // so the save goes ahead either way. A result of 255 is written as the text
                    // "255".
                    if (decimalColorValue != null)
                    {
                        Dialog.Controls.Item("DISPLAY_COLOR_DECIMAL").Value = Convert.ToString(decimalColorValue.Value);
                    }
                }
            }
        }
    }
}
