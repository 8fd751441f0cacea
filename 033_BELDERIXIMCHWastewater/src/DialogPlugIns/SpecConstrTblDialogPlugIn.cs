/*
 * Table dialog for special constructions that registers a LineString digitize tool for
 * WW_PO_SC_ANCHOR_LINE with FID_PARENT, checks its licence through the assembly's product
 * attribute, and exposes its document, application and dialog through IApiDialog.
 */
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Core.Extensions;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Wastewater.Properties;
using System.Linq;
using System.Reflection;

namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns
{
    public sealed class SpecConstrTblDialogPlugIn : DialogPlugIn, IApiDialog
    {
        private readonly DigitizeExtension digitizeExtension;

        public SpecConstrTblDialogPlugIn()
        {
            digitizeExtension = new DigitizeExtension(this, "LineString",
                Resources.ManholeTblDialogPlugIn_DigitizeLineToolTip, "WW_PO_SC_ANCHOR_LINE", "FID_PARENT");
            // Registered in the constructor so the tool is set up before the dialog loads; the
            // tooltip text is taken from the manhole resource.
            digitizeExtension.Register();
        }

        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var product = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productTitle = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(product)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle,
                Resources.genModulName);
        }

        Document IApiDialog.Document => Document;

        Application IApiDialog.Application => Application;

        Dialog IApiDialog.Dialog => Dialog;
    }
}
