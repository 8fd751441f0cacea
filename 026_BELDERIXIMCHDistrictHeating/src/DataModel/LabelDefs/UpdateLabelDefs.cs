/*
 * Writes the two district-heating label definitions through the update helper, each under its own
 * number, by calling the UpdateLabel method that the label classes inherit.
 */
using System;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.DistrictHeating.DataModel.LabelDefs
{
    /// <summary>
    /// class UpdateLabelDefs
    /// </summary>
    internal static class UpdateLabelDefs
    {

        /// <summary>
        /// update
        /// </summary>
        internal static void Update(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }

            // The number passed matches the class name, and the l suffix makes it a long literal.
            new LabelDef9026().UpdateLabel(updateHelper, 9026l);
            new LabelDef9027().UpdateLabel(updateHelper, 9027l);
        }
    }
}
