/*
 * Defines four position-finder entries, with ids 6000 to 6003, on the document's connection after
 * refreshing the views they query. Each entry goes through the same pair of helpers:
 * GetPositionFinderEntry returns the stored entry for an id or a new unsaved one, and the caller
 * overwrites its properties. CreateOrUpdatePositionFinderEntry then saves it with Update when the
 * collection already holds it, or adds it otherwise. Because every property is rewritten, running
 * this again resets the stored entries to these values rather than adding new ones with the same
 * id.
 */
using System;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.InterlisCH.Properties;

namespace BELDERIX.IM.InterlisCH.DataModel
{
    internal static class CreateOrUpdatePositionFinder
    {
        #region Private helper

        /// <summary>
        /// Saves an entry prepared by GetPositionFinderEntry. An entry already in the connection's
        /// PositionFinder collection is written back with Update, and any other is added to that
        /// collection.
        /// </summary>
        private static void CreateOrUpdatePositionFinderEntry(DocumentStructure updateHelper,
            PositionFinderEntry posfinderentry)
        {
            if (updateHelper.TBConnection.PositionFinder.Contains(posfinderentry))
            {
                posfinderentry.Update();
            }
            else
            {
                updateHelper.TBConnection.PositionFinder.Add(posfinderentry);
            }
        }

        /// <summary>
        /// The name is used only when no entry with this id exists; an existing entry keeps its
        /// stored name until the caller sets Name.
        /// </summary>
        private static PositionFinderEntry GetPositionFinderEntry(DocumentStructure updateHelper, long id, string name)
        {
            if (updateHelper.TBConnection.PositionFinder.Contains(id))
            {
                return updateHelper.TBConnection.PositionFinder[id];
            }

            return new PositionFinderEntry(updateHelper.TBConnection, id, name);
        }

        #endregion

        #region Set Version

        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            // The views that the entries below read.
            Views.UpdateViews.Update(updateHelper);

            // Add or get existing PositionFinderEntry
            var sPositionFinderEntry = GetPositionFinderEntry(updateHelper, 6000, Resources.PO_RealEstateNr_Name);

            // Write parameters
            sPositionFinderEntry.Name = Resources.PO_RealEstateNr_Name;
            // InputColumn1 names NUMMER of V_PF_GRUNDSTUECKE as the input column, with FID as key
            // and GEOM as geometry.
            sPositionFinderEntry.GuiType = PositionFinderEntry.GUITypeEnum.Wizard;
            sPositionFinderEntry.TableName = "V_PF_GRUNDSTUECKE";
            sPositionFinderEntry.PrimaryKeyColumn = "FID";
            sPositionFinderEntry.GeometryColumn = "GEOM";
            sPositionFinderEntry.InputColumn1 = "NUMMER";
            sPositionFinderEntry.StatementTitle1 = Resources.PO_RealEstateNr_Titel1;
            sPositionFinderEntry.Priority = 1;

            // Write PositionFinderEntry
            CreateOrUpdatePositionFinderEntry(updateHelper, sPositionFinderEntry);


            // ===== Define SQL =====

            // Add or get existing PositionFinderEntry
            sPositionFinderEntry = GetPositionFinderEntry(updateHelper, 6001, Resources.PO_RealEstate_FOS_Name);

            // Write parameters
            sPositionFinderEntry.Name = Resources.PO_RealEstate_FOS_Name;
            sPositionFinderEntry.GuiType = PositionFinderEntry.GUITypeEnum.SQL;
            sPositionFinderEntry.StatementTitle1 = Resources.PO_RealEstate_FOS_Titel1;
            // Step 1 lists each nbident once, labelled with its community name. The outer join
            // keeps an nbident that has no V_PF_HELP_GEMEINDE row; Oracle then concatenates the
            // null name as empty, so the label is the nbident followed by ' ()'.
            sPositionFinderEntry.SelectStatement1 =
                "select DISTINCT gs.nbident, gs.nbident||' ('||gmd.GEMEINDENAME||')' from V_PF_GRUNDSTUECKE gs, V_PF_HELP_GEMEINDE gmd where gs.nbident = gmd.bfsnummer(+) order by gs.nbident";
            sPositionFinderEntry.InputType1 = PositionFinderEntry.InputType.List;
            sPositionFinderEntry.StatementTitle2 = Resources.PO_RealEstate_FOS_Titel2;
            // The quoted {0} is compared with nbident, the first column of step 1, and {1} in the
            // geometry statement with fid, the first column of step 2.
            sPositionFinderEntry.SelectStatement2 =
                "select fid, nummer from v_pf_grundstuecke where nbident = '{0}' order by nummer";
            sPositionFinderEntry.InputType2 = PositionFinderEntry.InputType.List;
            sPositionFinderEntry.GeometryStatement2 = "select geom from v_pf_grundstuecke where fid = {1}";
            sPositionFinderEntry.Priority = 1;

            CreateOrUpdatePositionFinderEntry(updateHelper, sPositionFinderEntry);

            // ===== End Define SQL with Geometry from View =====


            // ===== Define SQL2 =====

            // Add or get existing PositionFinderEntry
            sPositionFinderEntry = GetPositionFinderEntry(updateHelper, 6002, Resources.PO_Adress_Name);

            // Write parameters
            sPositionFinderEntry.Name = Resources.PO_Adress_Name;
            // Step 1 lists lokalisation fids with their names, and {0} in step 2 is that fid,
            // unquoted unlike the text nbident above. {1} is the entrance fid chosen in step 2,
            // which is used for the geometry.
            sPositionFinderEntry.GuiType = PositionFinderEntry.GUITypeEnum.SQL;
            sPositionFinderEntry.StatementTitle1 = Resources.PO_Adress_Titel1;
            sPositionFinderEntry.SelectStatement1 =
                "select lo.fid, ln.text from lokalisation lo, lokalisationsname ln where lo.fid = ln.benannte order by ln.text";
            sPositionFinderEntry.InputType1 = PositionFinderEntry.InputType.List;
            sPositionFinderEntry.StatementTitle2 = Resources.PO_Adress_Titel2;
            sPositionFinderEntry.SelectStatement2 =
                "select fid, HAUSNUMMER from GEBAEUDEEINGANG  where GEBAEUDEEINGANG_VON  = {0} order by HAUSNUMMER";
            sPositionFinderEntry.InputType2 = PositionFinderEntry.InputType.List;
            sPositionFinderEntry.GeometryStatement2 = "select geom from GEBAEUDEEINGANG where fid = {1}";
            sPositionFinderEntry.Priority = 5;

            CreateOrUpdatePositionFinderEntry(updateHelper, sPositionFinderEntry);

            // ===== End Define SQL2 with Geometry from View =====


            // ===== Define SQL3 =====

            // Add or get existing PositionFinderEntry
            sPositionFinderEntry = GetPositionFinderEntry(updateHelper, 6003, Resources.PO_AdrZIP_Name);

            // Write parameters
            sPositionFinderEntry.Name = Resources.PO_AdrZIP_Name;
            sPositionFinderEntry.GuiType = PositionFinderEntry.GUITypeEnum.SQL;
            sPositionFinderEntry.StatementTitle1 = Resources.PO_AdrZIP_Titel1;
            sPositionFinderEntry.SelectStatement1 =
                "select distinct plz, ortschaft from V_PF_GEBAEUDEADRESSEN order by plz";
            sPositionFinderEntry.InputType1 = PositionFinderEntry.InputType.List;
            // Step 2 returns plz||'-'||strassenname as its key, so one value carries both zip code
            // and street into step 3. For plz 3000 and street Hauptstrasse, {1} becomes
            // '3000-Hauptstrasse', and step 3 matches the same expression. DISTINCT folds the many
            // addresses of one street into a single row.
            sPositionFinderEntry.StatementTitle2 = Resources.PO_AdrZIP_Titel2;
            sPositionFinderEntry.SelectStatement2 =
                "select distinct plz||'-'||strassenname, strassenname from V_PF_GEBAEUDEADRESSEN where PLZ = {0} order by strassenname";
            sPositionFinderEntry.InputType2 = PositionFinderEntry.InputType.List;
            sPositionFinderEntry.StatementTitle3 = Resources.PO_AdrZIP_Titel3;
            sPositionFinderEntry.SelectStatement3 =
                "select FID, Hausnummer from V_PF_GEBAEUDEADRESSEN where plz||'-'||strassenname = '{1}' order by Hausnummer";
            sPositionFinderEntry.InputType3 = PositionFinderEntry.InputType.List;
            // {2} is the FID chosen in step 3, and its geometry is taken from
            // V_PF_GEBAEUDEADRESSEN.
            sPositionFinderEntry.GeometryStatement3 = "select a.geom from V_PF_GEBAEUDEADRESSEN a where a.FID = {2}";
            sPositionFinderEntry.Priority = 5;

            CreateOrUpdatePositionFinderEntry(updateHelper, sPositionFinderEntry);

            // ===== End Define SQL3 with Geometry from View =====
        }

        #endregion
    }
}
