using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc;
using Autodesk.Map.IM.Forms;
using System;
using System.Collections.Concurrent;

namespace BELDERIX.IM.CH.LandCH
{
    /// <summary>
    /// This helper class provides extensionmethods for the <see cref="LandCHHelper"/> class
    /// </summary>
    internal static class LandCHHelperExtensionMethods
    {
        #region Statics

        /// <summary>
        /// Key type for the helper lookup in the connection's user tags; one helper type is looked
        /// up per connection.
        /// </summary>
        private static readonly Type landCHHelperType = typeof(LandCHHelper);
        /// <summary>
        /// Shared by all connections, so creating helpers is serialised across every connection,
        /// not just one.
        /// </summary>
        private static readonly object lockObject = new object();

        #endregion

        #region Extensionmethods

        /// <summary>
        /// Provides access to the <see cref="LandCHHelper"/> of the given <see cref="TBConnection"/>
        /// </summary>
        /// <param name="connection">the connection to get the helper for</param>
        /// <returns>the LandCHHelper for the connection</returns>
        internal static LandCHHelper GetLandCHHelper(this TBConnection connection)
        {
            // Assigned by TryGetValue or by the constructor below, so it is never left unassigned
            // on return.
            LandCHHelper tagHelper;
            UserTagKey tagHelperKey = new UserTagKey(landCHHelperType);
            if (!connection.UserTags.TryGetValue(tagHelperKey, out tagHelper))
            {
                // The tag is checked again inside the lock, because another thread may have
                // finished the same lookup while this one waited.
                lock (lockObject)
                {
                    if (!connection.UserTags.TryGetValue(tagHelperKey, out tagHelper))
                    {
                        // The new helper is built from the connection's document. This method
                        // itself does not add it to the user tags.
                        tagHelper = new LandCHHelper(connection.GetDocument());
                    }
                }
            }

            return tagHelper;
        }

        #endregion
    }
}
