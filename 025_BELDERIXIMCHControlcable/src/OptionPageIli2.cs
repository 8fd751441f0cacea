/*
 * Sets up an Ili2 option page for this module and gates it on the module licence. LicenseAvailable
 * resolves the product title from the assembly's product attribute and asks the licence manager
 * silently. OnInitPage completes the base setup, then sets the menu title and makes the page
 * writeable. checkDMCodes reports whether a set of DM codes is free of four listed code numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BELDERIX.IM.API.Interlis2;
using Autodesk.Map.IM.Data;
using BELDERIX.API.Core.Products;
using Autodesk.Map.IM.Data.UnitSupport;
using BELDERIX.IM.API.Licensing;
using Autodesk.Map.IM.Data.MetaData;
using System.Reflection;

namespace BELDERIX.IM.CH.Controlcable
{
    class OptionPageIli2 : Ili2OptionPage
    {
        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            // Unlike the document plug-in, this check neither shows a message nor quits when not licensed.
            return LicenseManager.GetInstance().ActivateLicenseV4(
                   assembly: assembly,
                   translatedProductName: productTitle,
                   translatedFunctionName: Properties.Resources.genModulName,
                   showMessageOnNotLicensed: false,
                   quitOnNotLicensed: false
                );
        }

        public override void OnInitPage()
        {
            base.OnInitPage();

            MenuTitle = Properties.Resources.OptionPageOIDMenuTitle;
            IsWriteable = true;
        }
        /// <summary>
        /// Returns true only when no code in allCodes equals one of the four numbers, as judged by
        /// List.Contains; an empty allCodes gives true. For example, a set holding DMCodeNumber(84,
        /// 10, 8) gives false.
        /// </summary>
        public override bool checkDMCodes(DMCodes allCodes)
        {
            List<DMCodeNumber> codesAbgang = new List<DMCodeNumber>();
            codesAbgang.Add(new DMCodeNumber(84, 10, 5));
            codesAbgang.Add(new DMCodeNumber(84, 10, 8));
            codesAbgang.Add(new DMCodeNumber(84, 10, 2));
            codesAbgang.Add(new DMCodeNumber(84, 10, 12));

            bool finished = true;
            // The loop does not stop at the first match; later matches leave the result false.
            foreach (DMCode dmCode in allCodes)
            {
                if (codesAbgang.Contains(dmCode.Code))
                {
                    finished = false;
                }
            }

            return finished;
        }
        /// <summary>
        /// Passes true to the Ili2OptionPage constructor; the page adds no state of its own.
        /// </summary>
        public OptionPageIli2() : base(true)
        {
        }
    }
}
