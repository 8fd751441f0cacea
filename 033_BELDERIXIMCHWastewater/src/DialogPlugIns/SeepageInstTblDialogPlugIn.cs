/*
 * Adds line digitizing to the seepage installation table dialog and exposes its document,
 * application and dialog through IApiDialog.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using BELDERIX.API.Core.Extensions;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.MultiExecution;
using BELDERIX.IM.CH.Wastewater.Controllers;
using BELDERIX.IM.CH.Wastewater.Functions;
using BELDERIX.IM.CH.Wastewater.Properties;
using log4net;
using System.Linq;
using System.Reflection;

namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns
{
    public sealed class SeepageInstTblDialogPlugIn : DialogPlugIn, IApiDialog
    {
        private readonly DigitizeExtension digitizeExtension;

        public SeepageInstTblDialogPlugIn()
        {
            // New line strings go into WW_PO_SI_ANCHOR_LINE, linked to this record through
            // FID_PARENT; the extension is registered at construction.
            digitizeExtension = new DigitizeExtension(this, "LineString", Resources.SeepageInstTblDialogPlugIn_DigitizeLineToolTip, "WW_PO_SI_ANCHOR_LINE", "FID_PARENT");
            digitizeExtension.Register();
        }

        /// <summary>
        /// This DialogPlugin is only available if the WW license was found.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            // Same license check as the point dialog: the assembly product title is resolved and
            // activated under the module name.
            Assembly assembly = GetType().Assembly;
            string key = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string productName = ProductManager.GetInstance().GetProductByName(key)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productName, Resources.genModulName);
        }
        /// <summary>
        /// Explicit interface members pass the plug-in's own Document, Application and Dialog to
        /// helpers that take IApiDialog.
        /// </summary>
        Document IApiDialog.Document => Document;
        Application IApiDialog.Application => Application;
        Dialog IApiDialog.Dialog => Dialog;
    }
}
