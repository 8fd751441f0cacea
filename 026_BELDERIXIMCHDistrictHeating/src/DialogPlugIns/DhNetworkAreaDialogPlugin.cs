using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.API.Licensing;
using System;
using System.Linq;
using System.Reflection;

using BELDERIX.API.Core.Products;

using BELDERIX.IM.CH.DistrictHeating.Properties;


namespace BELDERIX.IM.CH.DistrictHeating.DialogPlugIns
{
    /// <summary>
    /// Network area form: on save, copies the edited colour into a decimal colour field.
    /// </summary>
    internal class DhNetworkAreaDialogPlugin : DialogPlugIn
    {
        public DhNetworkAreaDialogPlugin() 
        {
            // Hooked to RecordUpdating and RecordInserting so the decimal field is set before the
            // record is stored.
            RecordUpdating += DhNetworkAreaDialogPlugin_RecordUpdating;
            RecordInserting += DhNetworkAreaDialogPlugin_RecordUpdating;
        }

        /// <summary>
        /// Checks licenses for diese Plugin.
        /// </summary>
        /// <returns>
        /// <see cref="true"/> if license is given, otherwise <see cref="false"/>
        /// </returns>
        public sealed override bool LicenseAvailable()
        {
            // get Product-Name      
            string _Product_ = this.GetType().Assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            // get Title
            string _Title_ = ProductManager.GetInstance().GetProductByName(_Product_)?.Title;
            // activate license
            return LicenseManager.GetInstance().ActivateLicenseV4(this.GetType().Assembly, _Title_, Properties.Resources.genModulName, false, false);
        }

        /// <summary>
        /// Erweitert den Datensatzspeichern um Aktualisierung für das Decimal-Farb-Feld.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DhNetworkAreaDialogPlugin_RecordUpdating(object sender, RecordModifyCancelEventArgs e)
        {
            UpdateDecimalColor();
        }

        /// <summary>
        /// Aktualisiereungsmechansimuses für das Darstellungsfarbe im Dezimalformat.
        /// </summary>
        private void UpdateDecimalColor()
        {
            string colorFieldName = "COLOR_RGB";            
            string decimalFieldName = "DISPLAY_COLOR_DECIMAL";

            var colorControl = GetControl(colorFieldName);
            // Only acts when the colour control exists and was changed in this edit; an unchanged
            // colour leaves the decimal field as it is.
            if (colorControl?.ValueChanged == true)
            {
                var colorValue = ColorHelper.GetColorLongValue(colorControl.Value);
                // A colour that cannot be turned into a number leaves the decimal field unchanged.
                if (colorValue != null)
                {
                    var DecimalValue = GetControl(decimalFieldName);
                    // If the form has no decimal field, the converted colour is dropped without
                    // error.
                    if (DecimalValue == null)
                        return;

                    // The number is written as a string because the control value is set as text.
                    DecimalValue.Value = Convert.ToString(colorValue.Value);
                }
            }
        }

        /// <summary>
        /// Rückgabe einer bestimmten Systemsteuerungsobjekts.
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns></returns>
        private Autodesk.Map.IM.Forms.DialogControls.Control GetControl(string name)
        {
            // Returns null instead of throwing when the form has no control with this name, so
            // callers must check for null.
            if (ControlExists(name))
            {
                return Dialog.Controls.Item(name);
            }
            return null;
        }

        private bool ControlExists(string name)
        {
            return Dialog.Controls.Contains(name);
        }

      
    }
}
