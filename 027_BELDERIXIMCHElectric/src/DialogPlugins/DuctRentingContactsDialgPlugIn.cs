/*
 * Dialog plug-in whose only behaviour is the module license check; it hooks a Load handler that
 * does nothing.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Electric.Properties;
using System.Linq;
using System;
using AttributesChangedEventArgs = Autodesk.Map.IM.Forms.Events.AttributesChangedEventArgs;
using AttributesChangedEventHandler = Autodesk.Map.IM.Forms.Events.AttributesChangedEventHandler;

namespace BELDERIX.IM.CH.Electric.DialogPlugins
{
    public sealed class DuctRentingContactsDialgPlugIn : DialogPlugIn
    {

        public DuctRentingContactsDialgPlugIn()
        {
            Load += DuctRentingContacts_Load;

        }

        /// <summary>
        /// Looks up the product title from the assembly's AssemblyProductAttribute. A missing
        /// attribute or an unknown product yields a null title, which is passed to
        /// ActivateLicenseV4 along with the module name.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
#pragma warning disable 162
            var assembly = GetType().Assembly;
            var productNameAttribute = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false).FirstOrDefault() as System.Reflection.AssemblyProductAttribute;
            var productFallbackName = productNameAttribute?.Product;
            var productDisplayName = ProductManager.GetInstance().GetProductByName(productFallbackName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productDisplayName, Resources.genModulName);
#pragma warning restore 162
        }

       /// <summary>
       /// Attached in the constructor; the dialog needs no setup on Load.
       /// </summary>
       private void DuctRentingContacts_Load(object sender, EventArgs e)
        {
        }
    }
}
