using System;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Grounding.DataModel.LabelDefs
{
    /// <summary>
    /// Helper class for updating label definitons.
    /// </summary>
    internal static class UpdateLabelDefs
    {
        /// <summary>
        /// Update label defs based on application/application-scheme
        /// </summary>
        /// <param name="updateHelper">document structure update helper</param>
        /// <exception cref="ArgumentNullException"><paramref name="updateHelper"/> is <see langword="null"/></exception>
        internal static void Update(DocumentStructure updateHelper)
        {
            // Numbers 1330 and 1311 select the label definitions that each SQL class overwrites.
            if (updateHelper == null) throw new ArgumentNullException(nameof(updateHelper));

            // Each call replaces the stored SQL of its label with the database-specific text from
            // the class.
            new LabelDef1330().UpdateLabel(updateHelper, 1330);
            new LabelDef1311().UpdateLabel(updateHelper, 1311);
        }
    }
}
