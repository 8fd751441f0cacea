/*
 * Registers, for five feature-class tables, which dialog table and key column a row's info view
 * should redirect to. It does this through one upsert helper called once per table pair. Each call
 * loads the redirect list of its table, reuses an entry that already matches the column, and then
 * adds or updates it. Running the step again leaves one entry per table and column instead of a
 * duplicate.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc.Forms;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Update;
using System;
using System.Linq;

namespace BELDERIX.IM.CH.Grounding.DataModel
{
    /// <summary>
    /// Helper class for creating or updating info redirect.
    /// </summary>
    internal static class CreateOrUpdateInfoRedirect
    {
        /// <summary>
        /// Create or update info redirect based on application/application-scheme
        /// </summary>
        /// <param name="updateHelper">document structure update helper</param>
        /// <exception cref="ArgumentNullException"><paramref name="updateHelper"/> is <see langword="null"/></exception>
        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            // Fails before any database access, so nothing is half written.
            if (updateHelper == null) throw new ArgumentNullException(nameof(updateHelper));

            // Example: a GD_GD_POINT_CA row is linked through its FID_FEATURE column to
            // GD_GD_POINT.FID; the three point tables share that dialog target but use different
            // link columns.
            CreateOrUpdateRedirectRow(updateHelper.TBConnection, "GD_GD_POINT_CA", "FID_FEATURE", "GD_GD_POINT", "FID");
            CreateOrUpdateRedirectRow(updateHelper.TBConnection, "GD_GD_POINT_L", "FID_FEATURE", "GD_GD_POINT", "FID");
            CreateOrUpdateRedirectRow(updateHelper.TBConnection, "GD_GD_POINT_TBL", "FID_PARENT", "GD_GD_POINT", "FID");
            CreateOrUpdateRedirectRow(updateHelper.TBConnection, "GD_GD_CONDUCTOR_TBL", "FID_PARENT", "GD_GD_CONDUCTOR", "FID");
            CreateOrUpdateRedirectRow(updateHelper.TBConnection, "GD_MI_MEASUREMENT_P_TBL", "FID_PARENT", "GD_MI_MEASUREMENT_P", "FID");
        }

        private static void CreateOrUpdateRedirectRow(TBConnection conn, string fcTableName, string fcColumnName, string dialogTableName, string dialogColumnName)
        {
            var infos = new InfoRedirectList(conn, fcTableName);
            // The match needs both column and table name; only the first match is reused.
            var infoRedirect = infos.FirstOrDefault(item => item.FeatureClassColumnName.Equals(fcColumnName) && item.FeatureClassTableName.Equals(fcTableName));
            if (infoRedirect == null)
            {
                infoRedirect = new InfoRedirect(fcTableName);
            }
            // These are set on new and existing entries alike, so an existing redirect pointing
            // elsewhere is overwritten with this target.
            infoRedirect.DialogTableName = dialogTableName;
            infoRedirect.DialogColumnName = dialogColumnName;
            infoRedirect.FeatureClassColumnName = fcColumnName;

            // A negative ID is treated as "not stored yet", so a fresh entry is added while a
            // stored one is updated in place.
            if (infoRedirect.ID < 0)
            {
                infos.Add(infoRedirect);
            }
            else
            {
                infos.Update(infoRedirect);
            }
        }
    }
}
