using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;
using Autodesk.Map.IM.Forms;

namespace BELDERIX.IM.API.Interlis2OID
{
    /// <summary>
    /// Gives each new feature an INTERLIS 2 object id in ILI2_OID, of the type and prefix that the
    /// document's settings name.
    /// </summary>
    public class Interlis2OIDFeatureRule : FeatureRulePlugIn
    {
        [BeforeInsertUpdateFeatureRuleDef(76, "GB_Insert_OID_BI", "FRDescriptionOIDBI", RuleTriggerEvent.OnInsert, "19.02.02")]
        public void GB_Insert_OID_BI(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            var settings = Connection.GetDocument()?.Settings;
            // Without a document, or when the OID type or prefix does not pass the check, no
            // feature gets an id.
            if (settings == null || !new Ili2OidChecker().GetAndCheckOidTypeAndPrefix(settings, out OidType oidType, out string prefix))
            {
                return;
            }

            var controller = new OIDController();
            foreach (var featureEventArgs in eventArgs)
            {
                var attribute = featureEventArgs.Feature.Attributes["ILI2_OID"];
                // An id already given is kept.
                if (attribute != null && attribute.IsDBNull && controller.CreateOID(oidType, prefix, out string oid))
                {
                    attribute.Value = oid;
                }
            }
        }

        /// <summary>
        /// Gives each new label an INTERLIS 2 object id in ILI2_OID (labels are written by the host
        /// after their feature, so the id is stored with an update of the label).
        /// </summary>
        [AfterInsertUpdateFeatureRuleDef(77, "GB_Insert_OID_Labels_AI", "FRDescriptionOIDLabelsAI", RuleTriggerEvent.AfterInsert, "19.02.02")]
        public void GB_Insert_OID_Labels_AI(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
            var settings = Connection.GetDocument()?.Settings;
            if (settings == null || !new Ili2OidChecker().GetAndCheckOidTypeAndPrefix(settings, out OidType oidType, out string prefix))
            {
                return;
            }

            var controller = new OIDController();
            foreach (var featureEventArgs in eventArgs)
            {
                var label = featureEventArgs.Feature;
                var attribute = label.Attributes["ILI2_OID"];
                if (attribute != null && attribute.IsDBNull && controller.CreateOID(oidType, prefix, out string oid))
                {
                    attribute.Value = oid;
                    label.FeatureClass.UpdateFeature(ref label);
                }
            }
        }
    }
}
