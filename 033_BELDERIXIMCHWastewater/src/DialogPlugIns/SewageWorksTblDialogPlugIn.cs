/*
 * Gives the sewage works table dialog a LineString digitizing tool that is tied to the
 * WW_PO_SW_ANCHOR_LINE table and the FID_PARENT column. Licence activation follows the other
 * wastewater plug-ins, and the dialog's Document, Application and Dialog are exposed through
 * IApiDialog.
 */
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Licensing;
using BELDERIX.API.Core.Products;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Config;
using BELDERIX.IM.CH.Wastewater.Properties;
namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns
{
    public sealed class SewageWorksTblDialogPlugIn : DialogPlugIn, IApiDialog
    {
        private readonly DigitizeExtension digitizeExtension;

        public SewageWorksTblDialogPlugIn()
        {
            digitizeExtension = new DigitizeExtension(this, "LineString", Resources.SeepageInstTblDialogPlugIn_DigitizeLineToolTip, "WW_PO_SW_ANCHOR_LINE", "FID_PARENT");
            // Registered in the constructor, straight after creation, so the tool is in place once
            // the plug-in exists.
            digitizeExtension.Register();
        }

        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var product = ((AssemblyProductAttribute[])assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), true)).FirstOrDefault().Product;
            var productTitle = ProductManager.GetInstance().GetProductByName(product)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName, false, false);
        }

        /// <summary>
        /// Explicit interface members give code that holds the plug-in as IApiDialog the inherited
        /// Document, Application and Dialog.
        /// </summary>
        Autodesk.Map.IM.Forms.Document IApiDialog.Document => Document;

        Autodesk.Map.IM.Forms.Application IApiDialog.Application => Application;

        Autodesk.Map.IM.Forms.Dialog IApiDialog.Dialog => Dialog;

    }
}
