/*
 * Registers the electric module's feature rules during a document structure update. One shared
 * SupplyAreaFeatureRule instance is bound to the geometry classes named by ElectricUtilityClasses
 * and to each class that has FID_SUPPLY_AREA. Then the label-text rules and the after-insert and
 * after-update alignment rules of the cross-section origins are added. The two Add overloads look
 * each class up by name and add the rule only when the lookup returns a class.
 */
using System;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.FeatureRules;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.Electric.ObjectRules;

namespace BELDERIX.IM.CH.Electric.DataModel
{
    /// <summary>
    /// Attaches the feature rules of this module to the classes of the electric data model: the
    /// supply area (geometry classes collect, classes with FID_SUPPLY_AREA take the area), the
    /// label texts of cross sections and segments, and the alignment of cross-section labels.
    /// Classes the document lacks are passed over.
    /// </summary>
    internal static class CreateOrUpdateFeatureRules
    {
        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }

            // One plug-in for both supply area rules: the geometry rule collects what the
            // attribute rule assigns.
            var supplyAreaFeatureRule = new SupplyAreaFeatureRule();
            // The four name lists are concatenated in order, and each name receives the geometry
            // rule before insert or update.
            foreach (var geometryClassName in ElectricUtilityClasses.GetElectricPointUtilityFeatureClassNames()
                         .Concat(ElectricUtilityClasses.GetElectricLineUtilityFeatureClassNames())
                         .Concat(ElectricUtilityClasses.GetElectricStructurePointUtilityFeatureClassNames())
                         .Concat(ElectricUtilityClasses.GetElectricStructureLineUtilityFeatureClassNames()))
            {
                Add(updateHelper, new BeforeInsertUpdateFeatureRuleDelegate(supplyAreaFeatureRule.GB_EL_SetSupplyArea_G_BI), geometryClassName);
            }
            // ToList takes a snapshot of the matching classes before any rule is added; the supply
            // area class itself is excluded under any letter case, so it does not take its own
            // area.
            foreach (var featureClass in updateHelper.TBConnection.FeatureClasses
                         .Where(c => c.Attributes.Contains("FID_SUPPLY_AREA") && !string.Equals(c.Name, "EL_SUPPLY_AREA", StringComparison.OrdinalIgnoreCase)).ToList())
            {
                updateHelper.AddFeatureRule(new BeforeInsertUpdateFeatureRuleDelegate(supplyAreaFeatureRule.GB_EL_SetSupplyArea_A_BI), featureClass);
            }

            // A single instance serves both label rules: the cross-section table receives the
            // cross-section text rule and the segment table receives the segment text rule.
            var crossSectionLabelRule = new CrossSectionLabelRuleNORLAVAN();
            Add(updateHelper, new BeforeInsertUpdateFeatureRuleDelegate(crossSectionLabelRule.SetCrossSectionLabelText_NORLAVAN), "EL_CS_ORIGIN_TBL");
            Add(updateHelper, new BeforeInsertUpdateFeatureRuleDelegate(crossSectionLabelRule.SetSegmentLabelText_NORLAVAN), "EL_SEGMENT_TBL");

            var csOriginFeatureRule = new CsOriginFeatureRulePlugIn();
            // The origin class and its table both get the after-insert and the after-update
            // alignment rule.
            foreach (var csOriginClassName in new[] { "EL_CS_ORIGIN", "EL_CS_ORIGIN_TBL" })
            {
                Add(updateHelper, new AfterInsertUpdateFeatureRuleDelegate(csOriginFeatureRule.GB_Align_CSOrigin_LabelGeometry_AI), csOriginClassName);
                Add(updateHelper, new AfterInsertUpdateFeatureRuleDelegate(csOriginFeatureRule.GB_Align_CSOrigin_LabelGeometry_AU), csOriginClassName);
            }
        }

        /// <summary>
        /// There are two overloads because the before and after delegate types differ; a null
        /// lookup adds nothing.
        /// </summary>
        private static void Add(DocumentStructure updateHelper, BeforeInsertUpdateFeatureRuleDelegate featureRule, string featureClassName)
        {
            var featureClass = updateHelper.TBConnection.FeatureClasses[featureClassName];
            if (featureClass != null)
            {
                updateHelper.AddFeatureRule(featureRule, featureClass);
            }
        }

        private static void Add(DocumentStructure updateHelper, AfterInsertUpdateFeatureRuleDelegate featureRule, string featureClassName)
        {
            var featureClass = updateHelper.TBConnection.FeatureClasses[featureClassName];
            if (featureClass != null)
            {
                updateHelper.AddFeatureRule(featureRule, featureClass);
            }
        }
    }
}
