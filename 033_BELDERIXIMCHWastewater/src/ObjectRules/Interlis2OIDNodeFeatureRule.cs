/*
 * Fills the ILI2_OID_NODE attribute of features being inserted with a newly created OID when it is
 * still empty. The rule first reads the OID type and prefix from the connection settings through
 * the OID checker; if that check fails, no feature is touched. Features lacking the attribute are
 * logged with document and feature class name and skipped. The plug-in is gated by the same
 * assembly-based license check used elsewhere in this project.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;
using Autodesk.Map.IM.FeatureRules.InfoService;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.UserControls;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Utilities.FeatureRules;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Interlis2OID;
using BELDERIX.IM.API.Licensing;
using LicenseManager = BELDERIX.IM.API.Licensing.LicenseManager;

namespace BELDERIX.IM.CH.Wastewater.ObjectRules
{
    public class Interlis2OIDNodeFeatureRule : FeatureRulePlugIn
    {
        // Logger
        private log4net.ILog logger;

        public Interlis2OIDNodeFeatureRule()
        {
            // Logger
            logger = log4net.LogManager.GetLogger(GetType());
        }

        #region FRStateLicense

        /// <summary>
        /// Activates the license by the assembly's product title and the module name; the rule
        /// depends on it.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            Assembly pluginAssembly = GetType().Assembly;
            string productName = pluginAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(pluginAssembly, productTitle, Properties.Resources.genModulName, false, false);
        }

        #endregion FRStateLicense

        /// <summary>
        /// This BeforeInsert FeatureRule create the OID for Nodes if the OID is empty.
        /// </summary>
        /// <param name="eventArgs"> Array of FeatureCancelEventArgs with the features to process.</param>
        /// <param name="parameters"> N/A</param>
        [BeforeInsertUpdateFeatureRuleDef(76, "GB_Insert_OID_NODE_BI", "FRDescriptionOIDNodeBI", RuleTriggerEvent.BeforeInsert, "20.01.01")]
        public void GB_Insert_OID_NODE_BI(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            // One controller creates the OIDs for the whole batch, using the type and prefix read
            // once below.
            var oidController = new OIDController();
            var oidChecker = new Ili2OidChecker();
            Document doc = Autodesk.Map.IM.Forms.Extensions.GetDocument(Connection);

            // Type and prefix come from the connection settings; when the check fails, the whole
            // batch is left unchanged.
            if (oidChecker.GetAndCheckOidTypeAndPrefix(Connection.GetSettings(), out OidType OIDType, out string OIDPrefix))
            {
                foreach (var featureCancelEventArgs in eventArgs)
                {
                    var fid = featureCancelEventArgs.Feature;

                    // A feature class without ILI2_OID_NODE yields null here, so such features are
                    // reported and skipped instead of throwing on the value access below.
                    if (featureCancelEventArgs.Feature.Attributes["ILI2_OID_NODE"] == null)
                    {
                        string fc = fid.FeatureClass.Name;
                        string document = Connection.DocumentName;
                        // The warning text from the resources is formatted with the document name
                        // and the feature class name.
                        logger.WarnFormat(BELDERIX.IM.CH.Wastewater.Properties.Resources.norlavan00500msg, document, fc);
                        continue;
                    }

                    // A new OID is only written when the attribute is empty. If creation
                    // fails, the attribute is left untouched.
                    if (string.IsNullOrEmpty(fid.Attributes["ILI2_OID_NODE"].Value?.ToString()) && oidController.CreateOID(OIDType, OIDPrefix, out string oid))
                    {
                        fid.Attributes["ILI2_OID_NODE"].Value = oid;
                    }
                }
            }
        }
    }
}
