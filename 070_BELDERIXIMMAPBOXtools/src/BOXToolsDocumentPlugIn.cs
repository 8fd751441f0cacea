/*
 * Exposes the document's database connection and, when the document loads, activates and validates
 * a license for this assembly unless the running product is VIEW. The license check runs in the
 * Load handler and not in LicenseAvailable, which always reports true.
 */
using System;
using Autodesk.Map.IM.Forms;
using BELDERIX.API.Licensing;
using log4net;
using Autodesk.Map.IM.Config;
using BELDERIX.IM.MAP.BOXtools.Properties;


namespace BELDERIX.IM.MAP.BOXtools
{
    public class BOXToolsDocumentPlugIn : DocumentPlugIn
    {
        public Autodesk.Map.IM.Data.TBConnection Connection
        {
            get
            {
                return this.Document.Connection;
            }
        }

        public BOXToolsDocumentPlugIn()
        {
            this.Load += new EventHandler(this.BOXToolsDocumentPlugIn_Load);
        }

        public override bool LicenseAvailable()
        {
            return true;
        }

        private void BOXToolsDocumentPlugIn_Load(object sender, EventArgs e)
        {
        
            // VIEW sessions skip license activation entirely.
            if (ProductInfo.CurrentlyRunning == Product.VIEW)
                return;
            // Activation errors are logged to a logger named after the runtime type rather than
            // thrown.
            new LicenseManager(Resources.genModulName, licenseError => LogManager.GetLogger(base.GetType()).Error(licenseError.ToString())).ActivateAndValidateV3(base.GetType().Assembly);

        }
    }
}
