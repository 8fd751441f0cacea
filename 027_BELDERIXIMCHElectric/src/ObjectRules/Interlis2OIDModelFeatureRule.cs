/*
 * Writes a generated OID into the ILI2_OID_MODEL attribute of features before they are inserted.
 * The OID type and model are read from the connection settings and checked once per batch. When
 * that check fails, no feature in the batch is touched. Otherwise each feature is handled on its
 * own: one without the attribute is logged as a warning and skipped. The others get a fresh OID
 * from a single OIDController, written only when creation succeeds.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.CommonSchema;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;
using log4net;
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Interlis2OID;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Electric.Properties;

namespace BELDERIX.IM.CH.Electric.ObjectRules
{
    public class Interlis2OIDModelFeatureRule : FeatureRulePlugIn
    {
        /// <summary>
        /// The logger is named after the runtime type and is used for the missing-attribute
        /// warning.
        /// </summary>
        private readonly ILog logger;
        public Interlis2OIDModelFeatureRule()
        {
            this.logger = LogManager.GetLogger(GetType());
        }

        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var product = ProductManager.GetInstance().GetProductByName(productName);
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, product?.Title, Resources.genModulName, false, false);
        }

        [BeforeInsertUpdateFeatureRuleDef(76, "GB_Insert_OID_MODEL_BI", "FRDescriptionOIDModelBI", RuleTriggerEvent.OnInsert, "19.02.02")]
        public void GB_Insert_OID_MODEL_BI(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            var oIdController = new OIDController(); 
            var checker = new Ili2OidChecker();
            var document = Connection.GetDocument();
            string model;
            OidType oidType;

            if(checker.GetAndCheckOidTypeAndPrefix(Connection.GetSettings(), out oidType, out model))
            {
                foreach (var feature in eventArgs)
                {
                    var f = feature.Feature;
                    if(feature.Feature.Attributes["ILI2_OID_MODEL"] == null)
                    {
                        var fcName = f.FeatureClass.Name;
                        var docName = Connection.DocumentName;
                        // Resources.norlavan00500msg is filled with the document name and then the
                        // feature class name.
                        this.logger.WarnFormat(Resources.norlavan00500msg, docName, fcName);
                        continue;
                    }

                    //get OID
                    string oid; 
                    // An existing value is overwritten whenever creation succeeds; when creation
                    // fails, the attribute keeps what it had.
                    var success = oIdController.CreateOID(oidType, model, out oid);
                    //if success, insert oid in ILI2_OID_MODEL
                    if (success) 
                    {
                        f.Attributes["ILI2_OID_MODEL"].Value = oid;
                    }
                }
            }
        }
    }
}
