/*
 * Registers info redirects that link each of 22 child tables to the FID column of a parent table.
 * The link uses a foreign-key column: FID_SITE for three site tables and FID_PARENT for the rest.
 * CreateOrUpdate takes the update helper's connection and passes it with each table/column
 * quadruple to CreateOrUpdateRedirectRow. That method looks up an existing row by table and
 * column, overwrites its dialog target, and adds or updates it. Because matches are reused,
 * running this more than once updates rows rather than duplicating them, and the calls do not
 * depend on each other's order.
 */
using System;
using System.Linq;

using Autodesk.Map.IM.Data.Doc.Forms;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Water.DataModel {
	internal static class CreateOrUpdateInfoRedirect
    {
        /// <summary>
        /// The helper's TBConnection is read once per call below, so a null helper must be rejected
        /// before any redirect is written.
        /// </summary>
        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            // The three site geometry tables (_CA, _L, _P) point to WA_SI_SITE through FID_SITE.
            // Its _TBL table below uses FID_PARENT instead.
            CreateOrUpdateRedirectRow(updateHelper.TBConnection,
                "WA_SI_SITE_CA",
                "FID_SITE",
                "WA_SI_SITE",
                "FID"
                );

            CreateOrUpdateRedirectRow(updateHelper.TBConnection,
                "WA_SI_SITE_L",
                "FID_SITE",
                "WA_SI_SITE",
                "FID"
                );

            CreateOrUpdateRedirectRow(updateHelper.TBConnection,
                "WA_SI_SITE_TBL",
                "FID_PARENT",
                "WA_SI_SITE",
                "FID"
                );

            CreateOrUpdateRedirectRow(updateHelper.TBConnection,
                "WA_SI_SITE_P",
                "FID_SITE",
                "WA_SI_SITE",
                "FID"
                );

            // From here on, every entry pairs a _TBL table's FID_PARENT with the FID of the table
            // named without the _TBL suffix.
            CreateOrUpdateRedirectRow(updateHelper.TBConnection,
                "WA_PI_PIPE_TBL",
                "FID_PARENT",
                "WA_PI_PIPE",
                "FID"
                );

            CreateOrUpdateRedirectRow(updateHelper.TBConnection,
                "WA_PI_DAMAGE_TBL",
                "FID_PARENT",
                "WA_PI_DAMAGE",
                "FID"
                );

            CreateOrUpdateRedirectRow(updateHelper.TBConnection,
                "WA_MI_LOGGER_TBL",
                "FID_PARENT",
                "WA_MI_LOGGER",
                "FID"
                );

            CreateOrUpdateRedirectRow(updateHelper.TBConnection,
                "WA_MI_ED_EXTIN_DEVICE_TBL",
                "FID_PARENT",
                "WA_MI_ED_EXTIN_DEVICE",
                "FID"
                );

            CreateOrUpdateRedirectRow(updateHelper.TBConnection,
                "WA_FA_FOUNTAIN_TBL",
                "FID_PARENT",
                "WA_FA_FOUNTAIN",
                "FID"
                );

            CreateOrUpdateRedirectRow(updateHelper.TBConnection,
                "WA_FA_MANHOLE_TBL",
                "FID_PARENT",
                "WA_FA_MANHOLE",
                "FID"
                );

            CreateOrUpdateRedirectRow(updateHelper.TBConnection,
                "WA_FA_CONTROL_SYSTEM_TBL",
                "FID_PARENT",
                "WA_FA_CONTROL_SYSTEM",
                "FID"
                );

            CreateOrUpdateRedirectRow(updateHelper.TBConnection,
                "WA_FA_MEASUREMENT_TBL",
                "FID_PARENT",
                "WA_FA_MEASUREMENT",
                "FID"
                );

            CreateOrUpdateRedirectRow(updateHelper.TBConnection,
                "WA_AD_PRESSUREZONE_TBL",
                "FID_PARENT",
                "WA_AD_PRESSUREZONE",
                "FID"
                );

            CreateOrUpdateRedirectRow(updateHelper.TBConnection,
                "WA_PO_AR_ARMATURE_TBL",
                "FID_PARENT",
                "WA_PO_AR_ARMATURE",
                "FID"
                );

            CreateOrUpdateRedirectRow(updateHelper.TBConnection,
                "WA_PO_FI_FITTING_TBL",
                "FID_PARENT",
                "WA_PO_FI_FITTING",
                "FID"
                );

            CreateOrUpdateRedirectRow(updateHelper.TBConnection,
                "WA_PO_HC_HOUSE_CONN_TBL",
                "FID_PARENT",
                "WA_PO_HC_HOUSE_CONN",
                "FID"
                );

            CreateOrUpdateRedirectRow(updateHelper.TBConnection,
                "WA_PO_HY_HYDRANT_TBL",
                "FID_PARENT",
                "WA_PO_HY_HYDRANT",
                "FID"
                );

            CreateOrUpdateRedirectRow(updateHelper.TBConnection,
                "WA_PO_PU_PUMP_TBL",
                "FID_PARENT",
                "WA_PO_PU_PUMP",
                "FID"
                );

            CreateOrUpdateRedirectRow(updateHelper.TBConnection,
                "WA_PO_RE_RESERVOIR_TBL",
                "FID_PARENT",
                "WA_PO_RE_RESERVOIR",
                "FID"
                );

            CreateOrUpdateRedirectRow(updateHelper.TBConnection,
                "WA_PO_SA_SAMPLE_TBL",
                "FID_PARENT",
                "WA_PO_SA_SAMPLE",
                "FID"
                );

            CreateOrUpdateRedirectRow(updateHelper.TBConnection,
                "WA_PO_SO_SOURCE_TBL",
                "FID_PARENT",
                "WA_PO_SO_SOURCE",
                "FID"
                );

            CreateOrUpdateRedirectRow(updateHelper.TBConnection,
                "WA_PO_VA_VALVE_TBL",
                "FID_PARENT",
                "WA_PO_VA_VALVE",
                "FID"
                );

        }

        /// <summary>
        /// Upserts one redirect: fcTableName.fcColumnName is redirected to
        /// dialogTableName.dialogColumnName. All changes go through the InfoRedirectList built on
        /// conn.
        /// </summary>
        private static void CreateOrUpdateRedirectRow(Autodesk.Map.IM.Data.TBConnection conn, string fcTableName,
                string fcColumnName, string dialogTableName, string dialogColumnName)
        {
            // The list is loaded for fcTableName only, so each call sees just that table's
            // existing redirects.
            InfoRedirectList list = new InfoRedirectList(conn, fcTableName);

            // String.Equals here is ordinal and case-sensitive, so a stored column name differing
            // only in case (e.g. fid_parent) would not match and a second row would be added.
            InfoRedirect infoRedirect = list.FirstOrDefault(item =>
                                            item.FeatureClassColumnName.Equals(fcColumnName) &&
                                            item.FeatureClassTableName.Equals(fcTableName));

            // Create new Info Redirect if not existing
            if (infoRedirect == null)
            {
                // A new redirect is only constructed here, not stored. Storing it is left to the
                // Add branch below.
                infoRedirect = new InfoRedirect(fcTableName);
            }

            // Update properties
            infoRedirect.DialogTableName = dialogTableName;
            // The dialog target is overwritten even on an existing row, so a redirect pointing
            // elsewhere is moved to the parent table given here.
            infoRedirect.DialogColumnName = dialogColumnName;
            // For a matched row this value is unchanged. It matters for a newly constructed
            // redirect, which has no column yet.
            infoRedirect.FeatureClassColumnName = fcColumnName;

            // Create or update into list
            if (infoRedirect.ID < 0)
            {
                // A negative ID is taken to mean the row is not stored yet, so it is inserted.
                list.Add(infoRedirect);
            }else
            {
                // A non-negative ID means the row came from the list, so it is written back in
                // place.
                list.Update(infoRedirect);
            }
        }
    }
}
