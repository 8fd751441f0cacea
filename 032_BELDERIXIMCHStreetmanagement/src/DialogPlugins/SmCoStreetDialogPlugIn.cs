/*
 * Adds a button to the street dialog that copies the value shown in the dialog's length field into
 * the street feature's LENGTH attribute. The constructor hooks the Load handler, which finds the
 * button by its API name and wires its click handler, and does nothing when the form lacks that
 * button. The click handler reads and parses the value, saves the feature and then refreshes the
 * document. LicenseAvailable separately resolves the product title from the assembly's product
 * attribute before asking the license manager.
 */
using System;
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Streetmanagement.Functions;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.CH.Streetmanagement.Properties;
using log4net;

namespace BELDERIX.IM.CH.Streetmanagement.DialogPlugins
{
    public class SmCoStreetDialogPlugIn : DialogPlugIn
    {
        private ILog logger;

        /// <summary>
        /// API name of the copy-length button; Load wires the button only when a control with this
        /// name is on the form.
        /// </summary>
        private const string btnCopyStreetLength = "$SMCOPYLENGTHGEOM";

        private Autodesk.Map.IM.Forms.Button btnStreetLength = null;

        public SmCoStreetDialogPlugIn()
        {
            this.Load += StreetDialogPlugIn_Load;
        }

        public sealed override bool LicenseAvailable()
        {
            Assembly assembly = this.GetType().Assembly;
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName, false, false);
        }

        private void StreetDialogPlugIn_Load(object sender, EventArgs e)
        {
            logger = LogManager.GetLogger(this.GetType());

            if (this.CheckIsControlOnForm(btnCopyStreetLength))
            {
                btnStreetLength = this.Dialog.Controls.ApiItem(btnCopyStreetLength) as Autodesk.Map.IM.Forms.Button;

                btnStreetLength.Click += btnStreetLength_Click;
                btnStreetLength.Text = ">>";
            }
        }

        private void btnStreetLength_Click(object sender, EventArgs e)
        {
            string strLength = this.Dialog.Controls.Item("$length").DisplayValue;

            TBConnection dbConnection = this.Document.Connection;
            FeatureClass fc = this.Dialog.FeatureClass;

            // The feature is read from SM_ST_STREET using the FID of the record the dialog
            // currently shows.
            Feature ft = dbConnection.FeatureClasses["SM_ST_STREET"].GetFeature(fc.GetFeature(this.Dialog.Record.Fid()).FID);

            double length;
            // Parsing uses the current culture, so "1,250.5" under an English culture gives
            // 1250.5; a blank or non-numeric value ends the click before the feature is touched.
            if (!double.TryParse(strLength, out length))
                return;

            ft.TrySetAttributeValue<double>("LENGTH", length);

            fc.UpdateFeature(ref ft);

            this.Document.Refresh();
        }
    }
}
