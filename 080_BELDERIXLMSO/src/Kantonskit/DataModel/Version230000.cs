namespace BELDERIX.LM.SO.Kantonskit.DataModel
{
    using System;
    using Autodesk.Map.IM.Update;

    /// <summary>
    /// Migration script to data model version: 23.0.0.0
    /// </summary>
    internal static class Version230000
    {
        /// <summary>
        /// Perform data model updates.
        /// </summary>
        /// <param name="updateHelper">Helper to handle data model update.</param>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            // This step changes nothing in the model and only rejects a missing helper, so running
            // it again has no effect.
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }
        }
    }
}
