/*
 * Writes every gas label definition into the document structure, passing each label class together
 * with its numeric id, and then marks all views read-only. The label classes each supply one SQL
 * text per database type.
 */
using System;
using BELDERIX.IM.API.DataModel;
using BELDERIX.IM.CH.Gas.DataModel.LabelDefs;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Gas.DataModel.LabelDefs
{
    /// <summary>
    /// Contains methods to Update all label definitions
    /// </summary>
    /// <exclude/>
    static class UpdateLabelDefs
    {
        /// <summary>
        /// Update all labels definitions.
        /// </summary>
        internal static void Update(DocumentStructure updateHelper)
        {
            // The guard runs before any label is written, so a null argument changes nothing.
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            // The id passed must be the one the class describes. A new label needs its own line
            // here.
            new LabelDef8502().UpdateLabel(updateHelper, 8502);
            new LabelDef8522().UpdateLabel(updateHelper, 8522);
            new LabelDef8532().UpdateLabel(updateHelper, 8532);
            new LabelDef8440().UpdateLabel(updateHelper, 8440);
            new LabelDef8201().UpdateLabel(updateHelper, 8201);
            new LabelDef8211().UpdateLabel(updateHelper, 8211);
            new LabelDef8221().UpdateLabel(updateHelper, 8221);
            new LabelDef8261().UpdateLabel(updateHelper, 8261);
            new LabelDef8231().UpdateLabel(updateHelper, 8231);
            new LabelDef8281().UpdateLabel(updateHelper, 8281);
            new LabelDef8101().UpdateLabel(updateHelper, 8101);
            new LabelDef8103().UpdateLabel(updateHelper, 8103);
            new LabelDef8100().UpdateLabel(updateHelper, 8100);

            // This step runs last, after every label has been updated.
            new ViewsReadOnlySetter(updateHelper).SetAllViewsReadOnly();
        }
    }
}
