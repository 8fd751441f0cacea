using System;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.API.DataModel;

namespace BELDERIX.IM.CH.Water.DataModel
{
    /// <summary>
    /// Version where all views are set read-only and get a common representation.
    /// </summary>
    internal static class Version90902
    {
        /// <summary>
        /// Sets the new Version.
        /// </summary>
        /// <param name="updateHelper">The update helper.</param>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

			ViewsReadOnlySetter viewsReadOnlySetter = new ViewsReadOnlySetter(updateHelper);
			viewsReadOnlySetter.SetAllViewsReadOnly();

			// Every feature class that is not a plain table gets the same pattern, for example a
			// caption followed by a colon and the FID.
			SetAllViewsRepresentation(updateHelper, "{TB_DICTIONARY.Caption}: {FID}");
		}

		private static void SetAllViewsRepresentation(DocumentStructure updateHelper, string representation)
		{
			foreach (var fc in updateHelper.TBConnection.FeatureClasses.Where(item => !item.IsTable))
			{
				fc.Representation = representation;
				// Each class is saved one at a time, so a failure partway leaves the earlier
				// classes already changed.
				fc.Update();
			}
		}
	}
}
