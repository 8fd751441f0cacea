/*
 * Registers one feature rule, numbered 139, that runs after a feature is inserted or updated. For
 * each affected feature that CrossSection accepts as valid, it wraps the feature in a
 * CrossSection. It deletes that cross-section's legend when the feature belongs to a group and its
 * is-external attribute equals 1. The attribute name comes from the settings controller. License
 * activation follows the document plug-in, but passes false for both flags.
 */
using System;
using System.Linq;
using Autodesk.Map.IM.FeatureRules;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.Data.FeatureRules;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Modules.Electric.Common.API;
using BELDERIX.IM.CH.Electric.ExternalCrossSection.Properties;
using BELDERIX.IM.API.Licensing;
using Autodesk.Map.IM.Data.Provider;
using BELDERIX.IM.CH.Electric.ExternalCrossSection.Controllers;

namespace BELDERIX.IM.CH.Electric.ExternalCrossSection
{
    public class ECSFeatureRulePlugin : FeatureRulePlugIn
    {
        public sealed override bool LicenseAvailable()
        {
            // refine license check for calling assembly only
            System.Reflection.Assembly calling = this.GetType().Assembly;
            string productID = calling.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false).Cast<System.Reflection.AssemblyProductAttribute>().FirstOrDefault().Product;
            string productTitle = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(productID)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(calling, productTitle, Resources.genModulName, false, false);
        }

        public override FeatureRuleDef[] GetRules()
        {
            // The rule is bound to the after-insert/update trigger, so it runs once the change has
            // been performed, and the delegate receives all features of that event.
            FeatureRuleDef rule139 = new FeatureRuleDef(
                139,
                "ECS_DeleteCsLegendDecoration_AU",
                "Deletes the CS Legend Decoration when an External Cross Section is updated",
                RuleTriggerEvent.OnAfterInsertUpdate,
                new AfterInsertUpdateFeatureRuleDelegate(ECS_DeleteCsLegendDecoration_AU),
                new VersionNumber("1.00.00")
            );

            return new FeatureRuleDef[] { rule139 };
        }

#region ECS_DeleteCsLegendDecoration_AU
        /// <summary>
        /// When an External Cross Section Attribute is changed the CS Legend Decoration is deleted.
        /// </summary>
        /// <param name="eventArgs"></param>
        /// <param name="parameters"></param>
        private void ECS_DeleteCsLegendDecoration_AU(FeatureEventArgs[] eventArgs, params String[] parameters)
        {
            // The attribute name is read once before the loop because the same setting applies to
            // every feature in the batch.
            string isExternalAttr = SettingsController.Instance.ATTRIBUTE_IS_EXTERNAL;
            // Each feature in the batch is checked on its own, so one that fails a check is
            // skipped without affecting the others.
            foreach (FeatureEventArgs arg in eventArgs)
            {
                Feature feature = arg.Feature;
                // Null features and features CrossSection does not accept are skipped before a
                // wrapper is built.
                if (feature != null &&
                    CrossSection.IsValidFeature(feature))
                {
                    // In the condition below, Contains is tested before indexing and IsDBNull
                    // before ValueInt, so a missing or null attribute never reaches the value
                    // read. A value of 0, a null value or any value other than 1 leaves the legend
                    // in place.
                    CrossSection crossSection = new CrossSection(feature);
                    // delete dynamic cs legend
                    if (crossSection.FeatureGroup != null &&
                        crossSection.Feature.Attributes.Contains(isExternalAttr) &&
                        !crossSection.Feature.Attributes[isExternalAttr].IsDBNull &&
                        crossSection.Feature.Attributes[isExternalAttr].ValueInt == 1)
                    {
                        // delete cs legend
                        crossSection.DeleteCSLegend();
                    }
                }
            }
        }
#endregion

    }
}
