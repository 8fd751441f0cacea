/*
 * Registers info-redirect entries that link gas feature-class tables to dialog tables, one entry
 * per table and link column. CreateOrUpdate walks a fixed list of 21 mappings and hands each one,
 * with the shared connection, to CreateOrUpdateRedirectRow. That method loads the table's stored
 * redirects, reuses the entry that matches the table and column or builds a new one, sets the
 * dialog target, and writes it back with Add or Update. No state is kept between calls, because
 * each call loads its own list.
 */
using System;
using System.Linq;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc.Forms;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Gas.DataModel
{
  /// <summary>
  /// Contains methods for creating or updating InfoRedirect entries in the database.
  /// </summary>
  internal static class CreateOrUpdateInfoRedirect
  {
    /// <summary>
    /// Creates or updates the InfoRedirect objects.
    /// </summary>
    /// <param name="updateHelper">The update helper.</param>
    /// <exception cref="ArgumentNullException">updateHelper</exception>
    internal static void CreateOrUpdate(DocumentStructure updateHelper)
    {
      // Fails before any entry is written, so a null helper leaves the stored redirects untouched.
      if (updateHelper == null) throw new ArgumentNullException("updateHelper");
      
      // Most mappings pair the FID_PARENT column of a "_TBL" table with FID of the table of the
      // same name without that suffix. The dialog column is FID in every mapping.
      CreateOrUpdateRedirectRow(updateHelper.TBConnection, "GA_AD_PRESSUREZONE_TBL", "FID_PARENT", "GA_AD_PRESSUREZONE", "FID");
      CreateOrUpdateRedirectRow(updateHelper.TBConnection, "GA_FA_CONTROL_SYSTEM_TBL", "FID_PARENT", "GA_FA_CONTROL_SYSTEM", "FID");
      CreateOrUpdateRedirectRow(updateHelper.TBConnection, "GA_FA_LANTERN_TBL", "FID_PARENT", "GA_FA_LANTERN", "FID");
      CreateOrUpdateRedirectRow(updateHelper.TBConnection, "GA_FA_MANHOLE_TBL", "FID_PARENT", "GA_FA_MANHOLE", "FID");
      CreateOrUpdateRedirectRow(updateHelper.TBConnection, "GA_FA_MEASUREMENT_TBL", "FID_PARENT", "GA_FA_MEASUREMENT", "FID");
      CreateOrUpdateRedirectRow(updateHelper.TBConnection, "GA_MI_LOGGER_TBL", "FID_PARENT", "GA_MI_LOGGER", "FID");
      CreateOrUpdateRedirectRow(updateHelper.TBConnection, "GA_PI_DAMAGE_TBL", "FID_PARENT", "GA_PI_DAMAGE", "FID");
      CreateOrUpdateRedirectRow(updateHelper.TBConnection, "GA_PI_PIPE_TBL", "FID_PARENT", "GA_PI_PIPE", "FID");
      CreateOrUpdateRedirectRow(updateHelper.TBConnection, "GA_PO_AR_ARMATURE_TBL", "FID_PARENT", "GA_PO_AR_ARMATURE", "FID");
      CreateOrUpdateRedirectRow(updateHelper.TBConnection, "GA_PO_FI_FITTING_TBL", "FID_PARENT", "GA_PO_FI_FITTING", "FID");
      CreateOrUpdateRedirectRow(updateHelper.TBConnection, "GA_PO_HC_HOUSE_CONN_TBL", "FID_PARENT", "GA_PO_HC_HOUSE_CONN", "FID");
      CreateOrUpdateRedirectRow(updateHelper.TBConnection, "GA_PO_PL_PLANT_TBL", "FID_PARENT", "GA_PO_PL_PLANT", "FID");
      CreateOrUpdateRedirectRow(updateHelper.TBConnection, "GA_PO_SA_SAMPLE_TBL", "FID_PARENT", "GA_PO_SA_SAMPLE", "FID");
      CreateOrUpdateRedirectRow(updateHelper.TBConnection, "GA_PO_SP_SIPHON_TBL", "FID_PARENT", "GA_PO_SP_SIPHON", "FID");
      CreateOrUpdateRedirectRow(updateHelper.TBConnection, "GA_PO_ST_STATION_TBL", "FID_PARENT", "GA_PO_ST_STATION", "FID");
      CreateOrUpdateRedirectRow(updateHelper.TBConnection, "GA_PO_TA_TANK_TBL", "FID_PARENT", "GA_PO_TA_TANK", "FID");
      CreateOrUpdateRedirectRow(updateHelper.TBConnection, "GA_PO_VA_VALVE_TBL", "FID_PARENT", "GA_PO_VA_VALVE", "FID");
      // The GA_SI_SITE_CA, _L and _P tables link through FID_SITE instead, while GA_SI_SITE_TBL
      // keeps FID_PARENT. All four point at GA_SI_SITE.
      CreateOrUpdateRedirectRow(updateHelper.TBConnection, "GA_SI_SITE_CA", "FID_SITE", "GA_SI_SITE", "FID");
      CreateOrUpdateRedirectRow(updateHelper.TBConnection, "GA_SI_SITE_L", "FID_SITE", "GA_SI_SITE", "FID");
      CreateOrUpdateRedirectRow(updateHelper.TBConnection, "GA_SI_SITE_TBL", "FID_PARENT", "GA_SI_SITE", "FID");
      CreateOrUpdateRedirectRow(updateHelper.TBConnection, "GA_SI_SITE_P", "FID_SITE", "GA_SI_SITE", "FID");
      
    }

    /// <summary>
    /// Upserts one redirect. The feature-class table and its link column identify the entry, and
    /// the dialog table and column are the target it points to.
    /// </summary>
    private static void CreateOrUpdateRedirectRow(TBConnection conn, string fcTableName, string fcColumnName, string dialogTableName, string dialogColumnName)
    {
      // load existing infoRedirects
      InfoRedirectList infoRedirectList = new InfoRedirectList(conn, fcTableName);
      // Matching on both names lets a rerun reuse the stored entry for the pair. Equals compares
      // exactly, so a stored name that differs only in case is not matched and a fresh entry is
      // built.
      InfoRedirect infoRedirect = infoRedirectList.FirstOrDefault(item => item.FeatureClassColumnName.Equals(fcColumnName) && item.FeatureClassTableName.Equals(fcTableName));
      // Only the table name goes into the constructor. The column name is filled in with the other
      // values below.
      if (infoRedirect == null) infoRedirect = new InfoRedirect(fcTableName);

      // update values
      infoRedirect.DialogTableName = dialogTableName;
      // The dialog target is overwritten on every run, so changing the arguments in CreateOrUpdate
      // retargets an existing entry.
      infoRedirect.DialogColumnName = dialogColumnName;
      // For a matched entry this reassigns the same column name, and for a new entry it is the
      // only place the name is set. The persist step then chooses Add for a negative ID and Update
      // otherwise, judging only by ID and not by whether the lookup found a match.
      infoRedirect.FeatureClassColumnName = fcColumnName;

      // persist in database
      if (infoRedirect.ID < 0) infoRedirectList.Add(infoRedirect);
      else infoRedirectList.Update(infoRedirect);
    }

  }


}
