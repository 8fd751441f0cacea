/*
 * Fills the LABEL_TEXT attribute of cross-section and segment label features before they are
 * inserted or updated. Each rule method filters its batch to one label table and to LABEL_DEF_ID
 * values in the handled ranges. It then passes each remaining label to a setter that takes the
 * parent fid from FID_PARENT. Both setters share GetCsLabelParamaters, which runs the label
 * definition's select statement for that parent and turns the row into CsLabelParameters. A
 * CsLabel built from those parameters produces the text. When the parameters cannot be read,
 * LABEL_TEXT keeps its previous value.
 */
using Autodesk.Map.IM.BaseFeatureRules;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DAL.Queries;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;
using Autodesk.Map.IM.Forms;
using System;
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Generic;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Electric.Labels;
using BELDERIX.IM.CH.Electric.Models;
using BELDERIX.IM.CH.Electric.Properties;
using System.Text.RegularExpressions;
using Autodesk.Map.IM.Settings;
using BELDERIX.IM.CH.Electric.Functions;

namespace BELDERIX.IM.CH.Electric.ObjectRules
{
    public class CrossSectionLabelRuleNORLAVAN : FeatureRulePlugIn, ILabelTextFeatureRule
    {
        #region Overrides of FeatureRulePlugIn

        /// <summary>
        /// Reads the product name from this assembly's AssemblyProductAttribute and looks the
        /// product up by that name. It then asks the license manager to activate the module named
        /// by Resources.genModulName for the product's title, passing null if no product was found,
        /// and returns the activation result unchanged.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
           var assembly = GetType().Assembly;
           var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
           var product = ProductManager.GetInstance().GetProductByName(productName);
           return LicenseManager.GetInstance().ActivateLicenseV4(assembly, product?.Title, Resources.genModulName, false, false);
        }

        #endregion

        /// <summary>
        /// Generates the name label from the specific LABEL_DEF_ID
        /// </summary>
        /// <param name="eventArgs"></param>
        /// <param name="parameters"></param>
        [BeforeInsertUpdateFeatureRuleDef(80, "SetCrossSectionLabelText_NORLAVAN", "FRDescriptionLabelText", RuleTriggerEvent.OnInsert | RuleTriggerEvent.OnUpdate, "19.09.02", Group = "CrossSectionLabelText")]
        public void SetCrossSectionLabelText_NORLAVAN(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            
            // The rule is declared for both insert and update, so the text is recomputed whenever
            // the rule fires on a saved label, not only on creation.
            foreach (var args in eventArgs)
            {
                var label = args.Feature;
                // Labels with FID -1, labels of any other class and labels without a LABEL_DEF_ID
                // value are passed over.
                if (label.FID == -1) continue;
                if (label.FeatureClass != Connection.FeatureClasses.Get("EL_CS_ORIGIN_TBL")) continue;
                var labelDefIdAttribute = label.Attributes["LABEL_DEF_ID"];
                if (labelDefIdAttribute == null || labelDefIdAttribute.IsDBNull) continue;

                var labelDefId = labelDefIdAttribute.ValueLong;
                // && binds tighter than ||, so this accepts 7000–7999 and 10000–11999; for example
                // 7500 and 10999 pass, while 8000 and 12000 do not.
                if (labelDefId >= 7000 && labelDefId < 8000 || labelDefId >= 10000 && labelDefId < 12000)
                {
                    SetCrossSectionComplexLabelText(label, labelDefIdAttribute.ValueLong);
                }
            }
        }

        /// <summary>
        /// Generates the name label from the specific LABEL_DEF_ID
        /// </summary>
        /// <param name="eventArgs"></param>
        /// <param name="parameters"></param>
        [BeforeInsertUpdateFeatureRuleDef(80, "SetSegmentLabelText_NORLAVAN", "FRDescriptionLabelText", RuleTriggerEvent.OnInsert | RuleTriggerEvent.OnUpdate, "19.09.02", Group = "SegmentLabelText")]
        public void SetSegmentLabelText_NORLAVAN(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            
            foreach (var args in eventArgs)
            {
                var label = args.Feature;
                if (label.FID == -1) continue;
                if (label.FeatureClass != Connection.FeatureClasses.Get("EL_SEGMENT_TBL")) continue;
                var labelDefIdAttribute = label.Attributes["LABEL_DEF_ID"];
                if (labelDefIdAttribute == null || labelDefIdAttribute.IsDBNull) continue;

                var labelDefId = labelDefIdAttribute.ValueLong;
                // These are the same ranges as the cross-section rule, plus the single id 71501,
                // which lies outside both ranges.
                if (labelDefId == 71501 || (labelDefId >= 7000 && labelDefId < 8000 || labelDefId >= 10000 && labelDefId < 12000) )
                {
                    SetSegmentCsComplexLabelText(label, labelDefIdAttribute.ValueLong);
                }
            }
        }

        /// <summary>
        /// Sets cross section complex (with attribute 'serieLevel') kind of label text
        /// </summary>
        /// <param name="label"></param>
        /// <param name="labelDefId"></param>
        private void SetCrossSectionComplexLabelText(Feature label, long labelDefId)
        {
            // The parent fid is both the value substituted into the definition's SQL and the fid
            // handed to CsLabel for the text.
            var fidCsOrigin = label.Attributes.Get("FID_PARENT").ValueLong;
            var paramtersCsResult = GetCsLabelParamaters(labelDefId, fidCsOrigin);
            if (paramtersCsResult.Success)
            {
                var csOriginLabel = new CsLabel(Connection, paramtersCsResult.Value);
                var crossSectionLabelText = csOriginLabel.GetCsLabelText(fidCsOrigin);
                label.Attributes.Get("LABEL_TEXT").Value = crossSectionLabelText;
            }
        }

        /// <summary>
        /// Sets segment cs (cross-section) complex (with attribute 'serieLevel') kind of label text
        /// </summary>
        /// <param name="label"></param>
        /// <param name="labelDefId"></param>
        private void SetSegmentCsComplexLabelText(Feature label, long labelDefId)
        {
            var fidCsOrigin = label.Attributes.Get("FID_PARENT").ValueLong;
            var paramtersCsResult = GetCsLabelParamaters(labelDefId, fidCsOrigin);
            if (paramtersCsResult.Success)
            {
                var csLabel = new CsLabel(Connection, paramtersCsResult.Value);
                // This setter differs from the cross-section one only in calling
                // GetSegmentCsLabelText.
                var crossSectionLabelText = csLabel.GetSegmentCsLabelText(fidCsOrigin);
                label.Attributes.Get("LABEL_TEXT").Value = crossSectionLabelText;
            }
        }

        /// <summary>
        /// Gets param object to create cs label
        /// </summary>
        /// <param name="labelDefId"></param>
        /// <param name="fid"></param>
        /// <returns></returns>
        private Result<CsLabelParameters> GetCsLabelParamaters(long labelDefId, long fid)
        {
            try
            {
                // The whole body sits inside the try. An unknown id, a failing query, or a column
                // that is missing or cannot be converted all end in the failed result below.
                var fileLabelDef = Connection.LabelDefs[labelDefId];
                using (var command = Connection.CreateCommand())
                {
                    var sqlLabelDef = fileLabelDef.SelectStatement;
                    // Every occurrence of $id, in any letter case, is replaced by the fid; for
                    // example "WHERE FID = $ID" with fid 42 runs as "WHERE FID = 42".
                    command.CommandText = Regex.Replace(sqlLabelDef, "\\$id", fid.ToString(), RegexOptions.IgnoreCase);
                    using (var reader = command.ExecuteReader())
                    {
                        var withPosition = false;
                        reader.Read();
                        // WITHPOSITION is optional: it is read only when the result has a column
                        // of exactly that name, and it stays false otherwise.
                        if (reader.GetFieldInformation().Any(elem => elem.Name == "WITHPOSITION"))
                        {
                            withPosition = Convert.ToBoolean(reader["WITHPOSITION"]);
                        }
                        // SQLLABELTEXTDUCT, SQLLABELTEXTCONDUCTOR, USECOLOR and STYLE must all be
                        // present in the row; the two SQL texts are cast directly to string.
                        return Result.Ok(new CsLabelParameters()
                        {
                            SqlLabelTextDuct = (string)reader["SQLLABELTEXTDUCT"],
                            SqlLabelTextConductor = (string)reader["SQLLABELTEXTCONDUCTOR"],
                            UseColor = Convert.ToBoolean(reader["USECOLOR"]),
                            Style = Convert.ToInt32(reader["STYLE"]),
                            WithPosition = withPosition
                        });
                    }                    
                }
            }
            catch
            {
                return Result<CsLabelParameters>.Fail();
            }
        }

    }
}
