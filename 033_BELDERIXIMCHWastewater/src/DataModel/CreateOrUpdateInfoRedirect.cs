/*
 * Registers an info redirect for each of 39 feature tables of the wastewater model, linking that
 * table's FID_PARENT column to the FID column of a dialog table. The public entry point checks its
 * argument, takes the document's connection and calls the private row helper once per pair. Each
 * call reads the redirect list for its own table, reuses a matching entry or creates one,
 * overwrites its target fields, and then adds or updates it. The calls share no state in memory,
 * so their order carries no meaning here.
 */
using System;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc.Forms;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Wastewater.DataModel
{
	internal static class CreateOrUpdateInfoRedirect
	{
		/// <summary>
		/// Throws ArgumentNullException for a null helper; otherwise every listed pair is written
		/// through the document's TBConnection.
		/// </summary>
		internal static void CreateOrUpdate(DocumentStructure updateHelper)
		{
			if (updateHelper == null)
				throw new ArgumentNullException(nameof(updateHelper));

			var conn = updateHelper.TBConnection;

			// Most pairs map a table ending in _TBL to the same name without that suffix, for
			// example WW_WA_LAKE_TBL to WW_WA_LAKE; the WW_SI_SITE rows further down do not follow
			// that pattern.
			CreateOrUpdateRedirectRow(conn, "WW_AD_DRAINAGE_SYSTEM_TBL", "FID_PARENT", "WW_AD_DRAINAGE_SYSTEM", "FID");
            CreateOrUpdateRedirectRow(conn, "WW_AD_GW_PROTECT_AREA_TBL", "FID_PARENT", "WW_AD_GW_PROTECT_AREA", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_AD_GW_PROTECT_ZONE_TBL", "FID_PARENT", "WW_AD_GW_PROTECT_ZONE", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_AD_PLANNING_AREA_TBL", "FID_PARENT", "WW_AD_PLANNING_AREA", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_AD_SEEPAGE_AREA_TBL", "FID_PARENT", "WW_AD_SEEPAGE_AREA", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_AD_WA_PROTECT_AREA_TBL", "FID_PARENT", "WW_AD_WA_PROTECT_AREA", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_CN_BUILDING_TBL", "FID_PARENT", "WW_CN_BUILDING", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_CN_FOUNTAIN_TBL", "FID_PARENT", "WW_CN_FOUNTAIN", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_CN_INDIVIDUAL_AREA_TBL", "FID_PARENT", "WW_CN_INDIVIDUAL_AREA", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_CN_RESERVOIR_TBL", "FID_PARENT", "WW_CN_RESERVOIR", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_DA_DRAIN_AREA_TBL", "FID_PARENT", "WW_DA_DRAIN_AREA", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_HA_ACCIDENT_TBL", "FID_PARENT", "WW_HA_ACCIDENT", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_HA_HAZARD_SOURCE_TBL", "FID_PARENT", "WW_HA_HAZARD_SOURCE", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_ME_FACILITY_TBL", "FID_PARENT", "WW_ME_FACILITY", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_MI_MEASUREMENT_P_TBL", "FID_PARENT", "WW_MI_MEASUREMENT_P", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_PI_SECTION_TBL", "FID_PARENT", "WW_PI_SECTION", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_PO_DI_DISCHARGE_TBL", "FID_PARENT", "WW_PO_DI_DISCHARGE", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_PO_FI_FITTING_TBL", "FID_PARENT", "WW_PO_FI_FITTING", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_PO_MA_MANHOLE_TBL", "FID_PARENT", "WW_PO_MA_MANHOLE", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_PO_OU_CONVEYING_TBL", "FID_PARENT", "WW_PO_OU_CONVEYING", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_PO_OU_LEAPING_TBL", "FID_PARENT", "WW_PO_OU_LEAPING", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_PO_OU_OUTFALL_WEIR_TBL", "FID_PARENT", "WW_PO_OU_OUTFALL_WEIR", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_PO_RE_RESTRICTOR_TBL", "FID_PARENT", "WW_PO_RE_RESTRICTOR", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_PO_SC_SPEC_CONSTR_TBL", "FID_PARENT", "WW_PO_SC_SPEC_CONSTR", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_PO_SE_SECTION_P_TBL", "FID_PARENT", "WW_PO_SE_SECTION_P", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_PO_SI_SEEPAGE_INST_TBL", "FID_PARENT", "WW_PO_SI_SEEPAGE_INST", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_PO_SW_SEWAGE_WORKS_TBL", "FID_PARENT", "WW_PO_SW_SEWAGE_WORKS", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_SI_CO_COVER_TBL", "FID_PARENT", "WW_SI_CO_COVER", "FID");
			// The site rows form a chain: WW_SI_SITE_DETAIL_CA_L points to WW_SI_SITE_DETAIL_CA,
			// which in turn points to WW_SI_SITE, as do WW_SI_SITE_L and WW_SI_SITE_TBL.
			CreateOrUpdateRedirectRow(conn, "WW_SI_SITE_DETAIL_CA", "FID_PARENT", "WW_SI_SITE", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_SI_SITE_DETAIL_CA_L", "FID_PARENT", "WW_SI_SITE_DETAIL_CA", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_SI_SITE_L", "FID_PARENT", "WW_SI_SITE", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_SI_SITE_TBL", "FID_PARENT", "WW_SI_SITE", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_WA_AQUIFER_TBL", "FID_PARENT", "WW_WA_AQUIFER", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_WA_BATHING_AREA_TBL", "FID_PARENT", "WW_WA_BATHING_AREA", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_WA_CATCHMENT_TBL", "FID_PARENT", "WW_WA_CATCHMENT", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_WA_LAKE_TBL", "FID_PARENT", "WW_WA_LAKE", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_WA_SECTION_TBL", "FID_PARENT", "WW_WA_SECTION", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_WA_STREAM_TBL", "FID_PARENT", "WW_WA_STREAM", "FID");
			CreateOrUpdateRedirectRow(conn, "WW_WA_WS_SECTOR_TBL", "FID_PARENT", "WW_WA_WS_SECTOR", "FID");
		}

		/// <summary>
		/// Upserts one redirect. fcTableName and fcColumnName identify the source side, and
		/// dialogTableName and dialogColumnName identify the target the redirect points at.
		/// </summary>
		private static void CreateOrUpdateRedirectRow(
			TBConnection conn,
			string fcTableName,
			string fcColumnName,
			string dialogTableName,
			string dialogColumnName)
		{
			// A fresh list is read on each call and scoped to the source table, so nothing is
			// cached from one pair to the next.
			var allRedirects = new InfoRedirectList(conn, fcTableName);
			// Both the column name and the table name are compared with case-sensitive ordinal
			// equality, so a stored name in other casing is not matched and a second entry is
			// built for it.
			var currentRedirect = allRedirects.FirstOrDefault(item =>
				item.FeatureClassColumnName.Equals(fcColumnName) && item.FeatureClassTableName.Equals(fcTableName));

			if (currentRedirect == null)
				currentRedirect = new InfoRedirect(fcTableName);

			// The target fields are overwritten even on a matched entry, so changing a target here
			// moves the redirect on the next run; the source table name is set only through the
			// constructor.
			currentRedirect.DialogTableName = dialogTableName;
			currentRedirect.DialogColumnName = dialogColumnName;
			currentRedirect.FeatureClassColumnName = fcColumnName;

			// A negative ID sends the entry to Add and any other value sends it to Update, so the
			// choice rests on the ID rather than on whether the lookup matched.
			if (currentRedirect.ID < 0)
				allRedirects.Add(currentRedirect);
			else
				allRedirects.Update(currentRedirect);
		}
	}
}
