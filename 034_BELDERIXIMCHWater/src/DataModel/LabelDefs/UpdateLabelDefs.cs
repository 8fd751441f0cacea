/*
 * Writes fourteen label definitions into the given document structure, one after another, each
 * created fresh and paired with the number that appears in its class name.
 */
using Autodesk.Map.IM.Update;
using System;

namespace BELDERIX.IM.CH.Water.DataModel.LabelDefs
{
    internal static class UpdateLabelDefs
    {
        internal static void Update(DocumentStructure updateHelper)
        {
            // The null check runs before any definition is written, so a missing helper fails at
            // once instead of partway through the list.
            if (updateHelper == null) throw new ArgumentNullException(nameof(updateHelper));
            new LabelDef5100().UpdateLabel(updateHelper, 5100);
            new LabelDef5101().UpdateLabel(updateHelper, 5101);
            new LabelDef5103().UpdateLabel(updateHelper, 5103);
            new LabelDef5201().UpdateLabel(updateHelper, 5201);
            new LabelDef5211().UpdateLabel(updateHelper, 5211);
            new LabelDef5221().UpdateLabel(updateHelper, 5221);
            new LabelDef5261().UpdateLabel(updateHelper, 5261);
            new LabelDef5281().UpdateLabel(updateHelper, 5281);
            new LabelDef5422().UpdateLabel(updateHelper, 5422);
            new LabelDef5440().UpdateLabel(updateHelper, 5440);
            new LabelDef5502().UpdateLabel(updateHelper, 5502);
            new LabelDef5512().UpdateLabel(updateHelper, 5512);
            new LabelDef5522().UpdateLabel(updateHelper, 5522);
            new LabelDef5532().UpdateLabel(updateHelper, 5532);
        }
    }
}
