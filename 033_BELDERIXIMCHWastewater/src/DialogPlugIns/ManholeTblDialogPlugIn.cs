/*
 * Plug-in for the manhole table dialog. Its constructor registers a digitizing extension
 * configured with the LineString type, a tooltip resource, the WW_PO_MA_ANCHOR_LINE table and its
 * FID_PARENT column. It activates its license the same way the manhole plug-in does. Through
 * explicit IApiDialog members it exposes the base Document, Application and Dialog.
 */
using Autodesk.Map.IM.Forms;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Wastewater.Properties;
using System.Linq;
using System.Reflection;

namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns
{
    public sealed class ManholeTblDialogPlugIn : DialogPlugIn, IApiDialog
    {
        private readonly DigitizeExtension digitizeExtension;

        public ManholeTblDialogPlugIn()
        {
            this.digitizeExtension = new DigitizeExtension(this, "LineString", Resources.ManholeTblDialogPlugIn_DigitizeLineToolTip, "WW_PO_MA_ANCHOR_LINE", "FID_PARENT");
            // Registration happens in the constructor, so the extension is active from the
            // dialog's first use.
            this.digitizeExtension.Register();
        }

        public sealed override bool LicenseAvailable()
        {
            Assembly assembly = GetType().Assembly;
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Properties.Resources.genModulName);
        }

        Document IApiDialog.Document => base.Document;

        Application IApiDialog.Application => base.Application;

        Autodesk.Map.IM.Forms.Dialog IApiDialog.Dialog => base.Dialog;
    }
}
