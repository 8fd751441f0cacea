using System.Reflection;
using System.Linq;
using BELDERIX.API.Core.Products;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;
using BELDERIX.IM.Metadata.Controllers;
using BELDERIX.IM.Metadata.Properties;
using BELDERIX.IM.API.Licensing;

namespace BELDERIX.IM.Metadata.FeatureRulePlugIns
{
    /// <summary>
    /// Class for <see cref="FeatureRulePlugIn" />
    /// </summary>
    public class MetadataFeatureRulePlugIn : FeatureRulePlugIn
    {
        /// <summary>
        /// Method is called if the license for this module is necessary
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            // The product name is read from this assembly's own AssemblyProductAttribute, so the
            // licence follows whichever product this assembly is built into.
            Assembly loadingAssembly = this.GetType().Assembly;
            string productName = loadingAssembly.GetCustomAttributes<AssemblyProductAttribute>().AsEnumerable()
                .FirstOrDefault().Product;

            // An unknown product name yields a null title here and that null is passed on to the
            // licence check rather than stopping it.
            string norlavanProductTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(loadingAssembly,
                norlavanProductTitle, Properties.Resources.genModulName, false, false);
        }

        /// <summary>
        /// Adds the inserted or updated features to the active metadata profile.
        /// </summary>
        /// <param name="eventArgs">Events arguments of inserted or updated features</param>
        /// <param name="parameters">extra parameters</param>
        [AfterInsertUpdateFeatureRuleDefAttribute(
            198,
            "GB_Metadata_AIU",
            nameof(Resources.FeatureRulesDescriptionMetadataAIU),
            Autodesk.Map.IM.Data.RuleTriggerEvent.AfterInsert | Autodesk.Map.IM.Data.RuleTriggerEvent.AfterUpdate,
            "23.2.0")]
        public void GB_Metadata_AIU(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
            var controller = new MetadataController(Connection);
            // Settings of the open document take precedence; the connection-wide settings are the
            // fallback when no document is available.
            var db = this.Connection.GetDocument()?.Settings
                ?? this.Connection.GetSettings();
            // The active profile is resolved once per batch, so every feature in one event joins
            // the same profile.
            long activeMetadataId = controller.GetActiveMetadataFid(db);
            foreach (FeatureEventArgs eventArg in eventArgs)
            {
                controller.AddObjectToMetadata(eventArg.Feature.FID, activeMetadataId);
            }
        }

        /// <summary>
        /// Removes the deleted features from the metadata profile 
        /// </summary>
        /// <param name="eventArgs">Events arguments of deleted features</param>
        /// <param name="parameters">extra parameters</param>
        [AfterDeleteFeatureRuleDefAttribute(
            198,
            "GB_Metadata_AD",
            nameof(Resources.FeatureRulesDescriptionMetadataAD),
            "23.2.0")]
        public void GB_Metadata_AD(FidEventArgs[] eventArgs, params string[] parameters)
        {
            // Deleted features are removed by FID alone, without looking up the active profile, so
            // removal does not depend on which profile is active.
            var controller = new MetadataController(Connection);
            foreach (FidEventArgs eventArg in eventArgs)
            {
                controller.RemoveObjectFromMetadata(eventArg.FID);
            }
        }
    }
}
