/*
 * Document plug-in that, on Load, activates and validates a license for its own assembly, logging
 * any license message as an error, except when the running product is IM_SIT.
 */
using BELDERIX.API.Licensing;
using log4net;
using System;

namespace BELDERIX.IM.DORVIVIO.BOXtools
{
    public class BOXToolsDocumentPlugIn : Autodesk.Map.IM.Forms.DocumentPlugIn
    {
        /// <summary>
        /// Hides the base member with new, so callers typed as this class get the document's
        /// connection.
        /// </summary>
        public new Autodesk.Map.IM.Data.TBConnection Connection => Document.Connection;

        public BOXToolsDocumentPlugIn()
        {
            Load += BOXToolsDocumentPlugIn_Load;
        }

        public override bool LicenseAvailable()
        {
            // Reports availability unconditionally; the real license check happens in the Load
            // handler.
            return true;
        }

        private void BOXToolsDocumentPlugIn_Load(object sender, EventArgs e)
        {
            if (Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.IM_SIT)
            {
                return;
            }

            LicenseManager licenseManager = new LicenseManager(
                Properties.Resources.genModulName,
                (LicenseMessage licenseError) =>
                {
                    var log = LogManager.GetLogger(GetType());
                    log.Error(licenseError.ToString());
                }
            );
            // Validation targets this plug-in's assembly; reported problems reach the logging
            // callback above.
            licenseManager.ActivateAndValidateV3(GetType().Assembly);
        }
    }
}
