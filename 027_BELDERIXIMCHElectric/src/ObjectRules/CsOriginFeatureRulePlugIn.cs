/*
 * Calls CsOriginLabelHelper.AlignLabelGeometry after cross-section origins or their labels are
 * inserted or updated. The after-insert and after-update rules both pass their batch to
 * AlignGeometry, which creates one helper for the connection. Label features are handled one by
 * one against their first parent feature. After that, every origin feature in the batch goes to
 * the helper together in a single call.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DAL.Queries;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;
using System;
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Electric.Functions;
using BELDERIX.IM.CH.Electric.Properties;

namespace BELDERIX.IM.CH.Electric.ObjectRules
{
    public sealed class CsOriginFeatureRulePlugIn : FeatureRulePlugIn
    {
        #region Overrides of FeatureRulePlugIn

        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var product = ProductManager.GetInstance().GetProductByName(productName);
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, product?.Title, Resources.genModulName, false, false);
        }

        #endregion

        [AfterInsertUpdateFeatureRuleDef(151, "GB_Align_CSOrigin_LabelGeometry_AI", "FRDescriptionAlignCSOriginLabelGeometryAI", RuleTriggerEvent.AfterInsert, "18.01.01")]
        public void GB_Align_CSOrigin_LabelGeometry_AI(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
            AlignGeometry(eventArgs, arg => arg.Feature);
        }

        [AfterInsertUpdateFeatureRuleDef(157, "GB_Align_CSOrigin_LabelGeometry_AU", "FRDescriptionAlignCSOriginLabelGeometryAU", RuleTriggerEvent.AfterUpdate, "18.01.01")]
        public void GB_Align_CSOrigin_LabelGeometry_AU(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
            AlignGeometry(eventArgs, arg => arg.Feature);
        }

        /// <summary>
        /// The feature selector keeps this method independent of the event-argument type. The batch
        /// is enumerated twice, once for each class, and features of any other class are ignored.
        /// </summary>
        private void AlignGeometry<T>(T[] eventArgs, Func<T, Feature> getFeatureFunc)
        {
            var connection = Connection;
            var csOriginLabelHelper = new CsOriginLabelHelper(connection);
            foreach (var csOriginLabel in eventArgs.Select(getFeatureFunc).Where(csOriginLabel => csOriginLabel.FeatureClass.Equals(csOriginLabelHelper.CsOriginLabelFeatureClass)))
            {
                // A label without a parent passes null as the origin feature.
                var csOriginFeature = csOriginLabel.ParentFeatures.FirstOrDefault();
                csOriginLabelHelper.AlignLabelGeometry(csOriginLabel, csOriginFeature, true);
            }
            csOriginLabelHelper.AlignLabelGeometry(eventArgs.Select(getFeatureFunc).Where(csOriginLabel => csOriginLabel.FeatureClass.Equals(csOriginLabelHelper.CsOriginFeatureClass)), true);
        }
    }
}
