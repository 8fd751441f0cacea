/*
 * Applies label definition changes during a data model update. Update first rejects a null helper.
 * It then passes each numbered label definition class through UpdateLabel with its matching id,
 * adjusts eight EL_CS_ORIGIN_TBL definitions and finally sets up cross-section and segment label
 * text. GetLabelDef is the shared lookup: it resolves a definition by feature class name and id
 * and throws instead of returning null. On non-Oracle connections the label text comes from
 * feature rules registered on label feature classes, while a separate method holds Oracle SELECT
 * statements that call database functions.
 */
using BELDERIX.IM.CH.Electric.DataModel.LabelDefs;
using Autodesk.Map.IM.Update;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update.Properties;
using BELDERIX.IM.CH.Electric.ObjectRules;
using Autodesk.Map.IM.Data.FeatureRules;
using System;

namespace BELDERIX.IM.CH.Electric.DataModel
{
    internal static class UpdateLabelDefs
    {
        #region Internals

        /// <summary>
        /// The steps run in a fixed order and nothing here catches exceptions, so an exception from
        /// any step skips every later step.
        /// </summary>
        internal static void Update(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            // Each LabelDef class is paired with the number passed to UpdateLabel, so adding a
            // definition means adding a class and a matching call with the same id.
            new LabelDef7250().UpdateLabel(updateHelper, 7250);
            new LabelDef7350().UpdateLabel(updateHelper, 7350);
            new LabelDef7351().UpdateLabel(updateHelper, 7351);
            new LabelDef7352().UpdateLabel(updateHelper, 7352);
            new LabelDef7353().UpdateLabel(updateHelper, 7353);
            new LabelDef7400().UpdateLabel(updateHelper, 7400);
            new LabelDef10001().UpdateLabel(updateHelper, 10001);
            new LabelDef71501().UpdateLabel(updateHelper, 71501);
            // The EL_CS_ORIGIN_TBL adjustments run before the NORLAVAN step, which on non-Oracle
            // databases registers feature rules for cross-section and segment label text.
            UpdateADLabelsDefs(updateHelper);
            UpdateNORLAVANLabelsDefs(updateHelper);
        }

        #endregion Internals

        #region Privates

        /// <summary>
        /// Sets the same values on eight EL_CS_ORIGIN_TBL label definitions, ids 890 to 897:
        /// inactive, orientation 100 and relative offset (-0.75, 0). GetLabelDef throws for a
        /// missing id, so one absent definition leaves every id after it in this sequence
        /// unchanged.
        /// </summary>
        private static void UpdateADLabelsDefs(DocumentStructure updateHelper)
        {
            LabelDef labelDef = GetLabelDef(updateHelper, "EL_CS_ORIGIN_TBL", 894);
            labelDef.Active = false;
            labelDef.Orientation = 100;
            labelDef.RelativeOffsetX = -0.75;
            labelDef.RelativeOffsetY = 0;

            LabelDef labelDef1 = GetLabelDef(updateHelper, "EL_CS_ORIGIN_TBL", 895);
            labelDef1.Active = false;
            labelDef1.Orientation = 100;
            labelDef1.RelativeOffsetX = -0.75;
            labelDef1.RelativeOffsetY = 0;

            LabelDef labelDef2 = GetLabelDef(updateHelper, "EL_CS_ORIGIN_TBL", 890);
            labelDef2.Active = false;
            labelDef2.Orientation = 100;
            labelDef2.RelativeOffsetX = -0.75;
            labelDef2.RelativeOffsetY = 0;

            LabelDef labelDef3 = GetLabelDef(updateHelper, "EL_CS_ORIGIN_TBL", 891);
            labelDef3.Active = false;
            labelDef3.Orientation = 100;
            labelDef3.RelativeOffsetX = -0.75;
            labelDef3.RelativeOffsetY = 0;

            LabelDef labelDef4 = GetLabelDef(updateHelper, "EL_CS_ORIGIN_TBL", 896);
            labelDef4.Active = false;
            labelDef4.Orientation = 100;
            labelDef4.RelativeOffsetX = -0.75;
            labelDef4.RelativeOffsetY = 0;
            // Only this definition and 893 set OverwriteLabelTextWithNull; the other six leave
            // that flag as it was.
            labelDef4.OverwriteLabelTextWithNull = true;

            LabelDef labelDef5 = GetLabelDef(updateHelper, "EL_CS_ORIGIN_TBL", 897);
            labelDef5.Active = false;
            labelDef5.Orientation = 100;
            labelDef5.RelativeOffsetX = -0.75;
            labelDef5.RelativeOffsetY = 0;

            LabelDef labelDef6 = GetLabelDef(updateHelper, "EL_CS_ORIGIN_TBL", 892);
            labelDef6.Active = false;
            labelDef6.Orientation = 100;
            labelDef6.RelativeOffsetX = -0.75;
            labelDef6.RelativeOffsetY = 0;

            LabelDef labelDef7 = GetLabelDef(updateHelper, "EL_CS_ORIGIN_TBL", 893);
            labelDef7.Active = false;
            labelDef7.Orientation = 100;
            labelDef7.RelativeOffsetX = -0.75;
            labelDef7.RelativeOffsetY = 0;
            labelDef7.OverwriteLabelTextWithNull = true;
        }

        /// <summary>
        /// Resolves a label definition by feature class name and id and throws when it is not
        /// found, so callers can set properties without null checks. An empty name throws
        /// ArgumentNullException, just as null does.
        /// </summary>
        private static LabelDef GetLabelDef(DocumentStructure updateHelper, string featureClassName, long labelDefId)
        {
            if (String.IsNullOrEmpty(featureClassName))
            {
                throw new ArgumentNullException("featureClassName");
            }

            // The code treats a null indexer result as a missing class and reports it as
            // FeatureClassNotExistsException.
            FeatureClass fc = updateHelper.TBConnection.FeatureClasses[featureClassName];
            if (fc == null)
            {
                throw new FeatureClassNotExistsException(featureClassName);
            }

            // SingleOrDefault throws InvalidOperationException if more than one definition on the
            // class has this id; no match gives null, which becomes LabelDefNotExistsException.
            LabelDef labelDef = fc.LabelDefinitions.SingleOrDefault(ld => ld.ID == labelDefId);
            if (labelDef == null)
            {
                throw new LabelDefNotExistsException(labelDefId, featureClassName);
            }

            return labelDef;
        }

        //Update der NORLAVAN-Beschriftungsdefinitionen
        private static void UpdateNORLAVANLabelsDefs(DocumentStructure updateHelper)
        {
            // The comparison with the literal "Oracle" is exact and case-sensitive, so any other
            // string, even "ORACLE", takes the feature-rule path; for "Oracle" this method changes
            // nothing.
            if (updateHelper.Connection.Identifier.DatabaseType != "Oracle")
            {
                UpdateNORLAVANLabelsDefsNonOracle(updateHelper);
            }
        }

        /// <summary>
        /// Replaces the SELECT statement of four EL_CS_ORIGIN_TBL definitions (7350 to 7353) and of
        /// EL_SEGMENT_TBL definition 71501. Each is written through the connection's LabelDefs
        /// collection and then reported in an info message.
        /// </summary>
        private static void UpdateNORLAVANLabelsDefsOracle(DocumentStructure updateHelper)
        {
            var labelDefs = updateHelper.TBConnection.LabelDefs;

            LabelDef labelDef = GetLabelDef(updateHelper, "EL_CS_ORIGIN_TBL", 7350);
            // Calls el_util_norlavan.getcslabeltext with the feature id, a duct query, a conductor
            // query and two integers. The inner queries bind the child fid as :1 and double their
            // single quotes so they can nest inside the outer literal. The (+) marks an Oracle
            // outer join, so a duct without material still yields a row. The four definitions
            // differ in the integer pair: 7350 (0, 3), 7351 (1, 3), 7352 (0, 2), 7353 (1, 2).
            labelDef.SelectStatement = "select \r\n\t            el_util_norlavan.getcslabeltext(\r\n\t            $id, \r\n\t            'select \r\n\t\t             nvl(mat.short_value,mat.value) || '' '' || d.dimension_1 \r\n\t            from \r\n\t\t            el_duct d, el_duct_material_tbd mat \r\n\t            where \r\n\t\t            d.fid = :1 \r\n\t\t            and d.id_material = mat.id(+)', \r\n\t            'select \r\n\t\t            nvl(mat.short_value,mat.value) || '' '' || sect.value \r\n\t            from \r\n\t\t            el_conductor c, el_conductor_material_tbd mat, el_conductor_section_tbd sect \r\n\t            where \r\n\t\t            c.fid = :1 \r\n\t\t            and c.id_material = mat.id(+)\r\n\t\t            and c.id_section = sect.id(+)', \r\n\t            0, \r\n\t            3) labeltext \r\n            from \r\n\t            dual";
            labelDefs.Update(labelDef);
            // The resource format takes the definition name and then the name of its label feature
            // class.
            updateHelper.SendUpdateInfoMessage(UpdateMessageType.Info, string.Format(Resources.msgAddedLabelDefinitionToLabelFeatureClass2, labelDef.Name, labelDef.Label.LabelFeatureClass.Name));

            LabelDef labelDef2 = GetLabelDef(updateHelper, "EL_CS_ORIGIN_TBL", 7351);
            labelDef2.SelectStatement = "select \r\n\t            el_util_norlavan.getcslabeltext(\r\n\t            $id, \r\n\t            'select \r\n\t\t            nvl(mat.short_value,mat.value) || '' '' || d.dimension_1 \r\n\t            from \r\n\t\t            el_duct d, el_duct_material_tbd mat \r\n\t            where \r\n\t\t            d.fid = :1 \r\n\t\t            and d.id_material = mat.id(+)', \r\n\t            'select \r\n\t\t            nvl(mat.short_value,mat.value) || '' '' || sect.value \r\n\t            from \r\n\t\t            el_conductor c, el_conductor_material_tbd mat, el_conductor_section_tbd sect \r\n\t            where \r\n\t\t            c.fid = :1 \r\n\t\t            and c.id_material = mat.id(+) \r\n\t\t            and c.id_section = sect.id', \r\n\t            1, \r\n\t            3) labeltext \r\n            from \r\n\t            dual";
            labelDefs.Update(labelDef2);
            updateHelper.SendUpdateInfoMessage(UpdateMessageType.Info, string.Format(Resources.msgAddedLabelDefinitionToLabelFeatureClass2, labelDef2.Name, labelDef2.Label.LabelFeatureClass.Name));

            LabelDef labelDef3 = GetLabelDef(updateHelper, "EL_CS_ORIGIN_TBL", 7352);
            labelDef3.SelectStatement = "select \r\n\t            el_util_norlavan.getcslabeltext(\r\n\t            $id, \r\n\t            'select \r\n\t\t            nvl(mat.short_value,mat.value) || '' '' || d.dimension_1 \r\n\t            from \r\n\t\t            el_duct d, el_duct_material_tbd mat \r\n\t            where \r\n\t\t            d.fid = :1 \r\n\t\t            and d.id_material = mat.id(+)', \r\n\t            'select \r\n\t\t            nvl(mat.short_value,mat.value) || '' '' || sect.value \r\n\t            from \r\n\t\t            el_conductor c, el_conductor_material_tbd mat, el_conductor_section_tbd sect \r\n\t            where \r\n\t\t            c.fid = :1 \r\n\t\t            and c.id_material = mat.id(+) \r\n\t\t            and c.id_section = sect.id', \r\n\t            0, \r\n\t            2) labeltext \r\n            from \r\n\t            dual";
            labelDefs.Update(labelDef3);
            updateHelper.SendUpdateInfoMessage(UpdateMessageType.Info, string.Format(Resources.msgAddedLabelDefinitionToLabelFeatureClass2, labelDef3.Name, labelDef3.Label.LabelFeatureClass.Name));

            LabelDef labelDef4 = GetLabelDef(updateHelper, "EL_CS_ORIGIN_TBL", 7353);
            labelDef4.SelectStatement = "select \r\n\t            el_util_norlavan.getcslabeltext(\r\n\t            $id, \r\n\t            'select \r\n\t\t            nvl(mat.short_value,mat.value) || '' '' || d.dimension_1 \r\n\t            from \r\n\t\t            el_duct d, el_duct_material_tbd mat \r\n\t            where \r\n\t\t            d.fid = :1 \r\n\t\t            and d.id_material = mat.id(+)', \r\n\t            'select \r\n\t\t            nvl(mat.short_value,mat.value) || '' '' || sect.value \r\n\t            from \r\n\t\t            el_conductor c, el_conductor_material_tbd mat, el_conductor_section_tbd sect \r\n\t            where \r\n\t\t            c.fid = :1 \r\n\t\t            and c.id_material = mat.id(+) \r\n\t\t            and c.id_section = sect.id',\r\n\t            1, \r\n\t            2) labeltext \r\n            from \r\n\t            dual";
            labelDefs.Update(labelDef4);
            updateHelper.SendUpdateInfoMessage(UpdateMessageType.Info, string.Format(Resources.msgAddedLabelDefinitionToLabelFeatureClass2, labelDef4.Name, labelDef4.Label.LabelFeatureClass.Name));

            LabelDef labelDef5 = GetLabelDef(updateHelper, "EL_SEGMENT_TBL", 71501);
            // The segment definition calls el_util.getsegmentcslabeltext instead, with the
            // integers (0, 0), and its inner queries use mat.value alone instead of preferring
            // short_value.
            labelDef5.SelectStatement = "select \r\n\t            el_util.getsegmentcslabeltext(\r\n\t            $id, \r\n\t            'select \r\n\t\t            mat.value || '' '' || d.dimension_1 \r\n\t            from \r\n\t\t            el_duct d, el_duct_material_tbd mat \r\n\t            where \r\n\t\t            d.fid = :1 \r\n\t\t            and d.id_material = mat.id (+)', \r\n\t            'select \r\n\t\t            mat.value || '' '' || sect.value \r\n\t            from \r\n\t\t            el_conductor c, el_conductor_material_tbd mat, el_conductor_section_tbd sect \r\n\t            where \r\n\t\t            c.fid = :1 \r\n\t\t            and c.id_material = mat.id (+) \r\n\t\t            and c.id_section = sect.id', \r\n\t            0, \r\n\t            0) labeltext \r\n            from \r\n\t            dual";
            labelDefs.Update(labelDef5);
            updateHelper.SendUpdateInfoMessage(UpdateMessageType.Info, string.Format(Resources.msgAddedLabelDefinitionToLabelFeatureClass2, labelDef5.Name, labelDef5.Label.LabelFeatureClass.Name));
        }

        /// <summary>
        /// Here the label text comes from code instead of SQL. One CrossSectionLabelRuleNORLAVAN
        /// instance supplies both rule methods, and each is registered on the label feature class
        /// of EL_CS_ORIGIN and of EL_SEGMENT, reached through the LabelFeatureClass property.
        /// </summary>
        private static void UpdateNORLAVANLabelsDefsNonOracle(DocumentStructure updateHelper)
        {
            var featureRule = new CrossSectionLabelRuleNORLAVAN();

            FeatureClass crossSectionDefFeatureClassText = updateHelper.TBConnection.FeatureClasses["EL_CS_ORIGIN"].LabelFeatureClass;
            updateHelper.AddFeatureRule(featureRule.SetCrossSectionLabelText_NORLAVAN, crossSectionDefFeatureClassText);

            FeatureClass segmentDefFeatureClass = updateHelper.TBConnection.FeatureClasses["EL_SEGMENT"].LabelFeatureClass;
            updateHelper.AddFeatureRule(featureRule.SetSegmentLabelText_NORLAVAN, segmentDefFeatureClass);
        }

        #endregion Privates
    }
}
