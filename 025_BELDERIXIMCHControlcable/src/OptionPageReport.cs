/*
 * Sets up a GBReportOptionPage for this module, gated on the module licence. LicenseAvailable
 * resolves the product title from the assembly's product attribute and checks the licence without
 * a message or quitting. OnInitPage runs the base setup before setting the report menu title and
 * making the page writeable. checkDMCodes applies the same test as the Ili2 page against the same
 * four code numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.UnitSupport;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.ReportPlugIn;
using System.Reflection;

namespace BELDERIX.IM.CH.Controlcable
{
    class OptionPageReport : GBReportOptionPage
    {
        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            // This check neither shows a message nor quits when not licensed. Only the document
            // plug-in does.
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
            MenuTitle = Properties.Resources.OptionPageReportMenuTitle;
            IsWriteable = true;
        }
        /// <summary>
        /// Starts at true and turns false on any code in allCodes matching one of the four entries;
        /// the order and number of matches do not change the result, and an empty allCodes yields
        /// true.
        /// </summary>
        public override bool checkDMCodes(DMCodes allCodes)
        {
            // The list is rebuilt on every call and is separate from the Ili2 page's list, so
            // changing these numbers here does not change that page's test.
            List<DMCodeNumber> codesAbgang = new List<DMCodeNumber>();
            codesAbgang.Add(new DMCodeNumber(84, 10, 5));
            codesAbgang.Add(new DMCodeNumber(84, 10, 8));
            codesAbgang.Add(new DMCodeNumber(84, 10, 2));
            codesAbgang.Add(new DMCodeNumber(84, 10, 12));

            bool finished = true;
            foreach (DMCode dmCode in allCodes)
            {
                if (codesAbgang.Contains(dmCode.Code))
                {
                    finished = false;
                }
            }

            return finished;
        }
    }
}
