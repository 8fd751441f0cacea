/*
 * Registers eighteen standard position finders for the CH land model in the position finder list
 * reached through the helper's TBConnection, under the fixed ids 6000 to 6017. For each one,
 * GetPositionFinderEntry returns the stored entry with that id or a new one. CreateOrUpdate then
 * overwrites its name, titles, SQL and input settings, and CreateOrUpdatePositionFinderEntry
 * either updates it or adds it. Thirteen entries are query controls whose numbered select
 * statements narrow the choice step by step, with a geometry statement returning the shape to
 * locate. The five with ids 6010 to 6014 are drop-down lists bound to a table or view by column
 * names instead. Because lookups go by id, repeating the run leaves the same eighteen entries.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Update;
using BELDERIX.API.Core;
using BELDERIX.IM.CH.LandCH.Properties;

namespace BELDERIX.IM.CH.LandCH.DataModel
{
  /// <summary>
  /// Holds no state of its own; all data lives in the position finder list of the connection passed
  /// in, so the class can be called repeatedly on the same model.
  /// </summary>
  internal static class CreateOrReplacePositionFinders
  {
    /// <summary>
    /// Creates or updates the standard position finders for the CH model
    /// </summary>
    /// <param name="updateHelper">update helperobject</param>
    internal static void CreateOrUpdate(DocumentStructure updateHelper)
    {
      // Checked once here because both helpers dereference updateHelper.TBConnection directly;
      // failing at this point means no entry has been touched yet.
      if (updateHelper == null)
        throw new ArgumentNullException(nameof (updateHelper));
      // The id is the key that makes reruns update rather than duplicate: changing 6000 here would
      // leave the stored entry in place and add a second one. The name argument only matters when
      // a new entry is constructed, so the next line sets it again to rename an existing entry to
      // the current resource text.
      PositionFinderEntry posfinderentry1 = CreateOrReplacePositionFinders.GetPositionFinderEntry(updateHelper, 6000L, Resources.PosFinderNameNdLocalname);
      posfinderentry1.Name = Resources.PosFinderNameNdLocalname;
      posfinderentry1.StatementTitle1 = Resources.PosFinderTitleNumberDomain;
      posfinderentry1.StatementTitle2 = Resources.PosFinderTitleLocalname;
      // First step lists number domains that own at least one local name. The join with
      // LM_NA_LOCAL_NAME yields one row per local name, so the group by folds them to one row per
      // domain. The label joins the canton value, domain number, a space and the sector (value AB,
      // number 12 and sector Nord give "AB12 Nord"), and the list is sorted by that label.
      posfinderentry1.SelectStatement1 = "select nd.FID, tbd.value||nd.NUMBERND||' '||nd.NAME_SECTOR NBIDENT \r\n                from LM_ND_NUMBER_DOMAIN nd, LM_ND_CANTON_TBD tbd,LM_NA_LOCAL_NAME p \r\n                where nd.ID_CANTON =tbd.id \r\n                and p.fid_identnd=nd.fid \r\n                group by nd.fid, tbd.value||nd.NUMBERND||' '||nd.NAME_SECTOR \r\n                order by NBIDENT";
      // Placeholders are numbered after the steps: {0} is matched to FID_IDENTND, the key column
      // the first statement returns, and {1} is the text of this step, placed inside the LIKE
      // pattern. Names without geometry are excluded so every hit can be located.
      posfinderentry1.SelectStatement2 = "select l.FID, l.LN_NAME \r\n                from LM_NA_LOCAL_NAME l \r\n                where l.LN_NAME like ('{1}') \r\n                and l.FID_IDENTND = {0} \r\n                and GEOM is not NULL \r\n                order by l.LN_NAME";
      // The chosen local name's FID in {1} is matched to FID_CENTROID, all linked surfaces are
      // gathered, and SDO_AGGR_MBR reduces them to one bounding rectangle, so a name spread over
      // several surfaces still yields a single area.
      posfinderentry1.GeometryStatement2 = "select SDO_AGGR_MBR(tsur.GEOM) \r\n                from LM_LOCAL_NAME_TCEN tcen, LM_LOCAL_NAME_TSUR tsur \r\n                where tcen.FID_CENTROID = {1} \r\n                and tcen.FID_TSUR = tsur.FID";
      posfinderentry1.GuiType = PositionFinderEntry.GUITypeEnum.StandardQueryControl;
      posfinderentry1.Priority = 0;
      // Step one picks from a list of domains, so it uses a plain string input; step two is a
      // LikeStringInput because its statement filters with LIKE.
      posfinderentry1.InputType1 = PositionFinderEntry.InputType.StringInput;
      posfinderentry1.InputType2 = PositionFinderEntry.InputType.LikeStringInput;
      // Every property is set before this call because the helper is the only place an entry is
      // written; changes made to posfinderentry1 after this line would not be saved by this class.
      CreateOrReplacePositionFinders.CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentry1);
      PositionFinderEntry posfinderentry2 = CreateOrReplacePositionFinders.GetPositionFinderEntry(updateHelper, 6001L, Resources.PosFinderNameNdAdress);
      posfinderentry2.Name = Resources.PosFinderNameNdAdress;
      posfinderentry2.StatementTitle1 = Resources.PosFinderTitleNumberDomain;
      posfinderentry2.StatementTitle2 = Resources.PosFinderTitleStreetName;
      posfinderentry2.StatementTitle3 = Resources.PosFinderTitlePoliceNumber;
      // Same domain list as entry 6000, but restricted to domains that have at least one row in
      // LM_LO_LOCATION.
      posfinderentry2.SelectStatement1 = "select nd.FID, tbd.value||nd.NUMBERND||' '||nd.NAME_SECTOR NBIDENT \r\n                from LM_ND_NUMBER_DOMAIN nd, LM_ND_CANTON_TBD tbd,LM_LO_LOCATION p \r\n                where nd.ID_CANTON =tbd.id \r\n                and p.fid_identnd=nd.fid \r\n                group by nd.fid, tbd.value||nd.NUMBERND||' '||nd.NAME_SECTOR \r\n                order by NBIDENT";
      // Street names come from LM_LO_LOCATION_NAME joined to their location, so the key returned
      // is the location FID that the third step filters on.
      posfinderentry2.SelectStatement2 = "select l.FID, n.LOCATION_NAME \r\n                from LM_LO_LOCATION l, LM_LO_LOCATION_NAME n \r\n                where n.LOCATION_NAME like ('{1}') \r\n                and l.FID = n.FID_LO_LOCATION \r\n                and l.FID_IDENTND = {0} \r\n                order by n.LOCATION_NAME";
      // Third step lists the entrances of the chosen location ({1}); ordering by length first and
      // then text makes numeric-looking values sort as numbers, e.g. 2, 10, 100 rather than 10,
      // 100, 2.
      posfinderentry2.SelectStatement3 = "select h.FID, h.POLICE_NUMBER \r\n                from LM_BU_HOUSE_ENTRANCE h \r\n                where h.FID_LO_LOCATION = {1} \r\n                order by length(H.POLICE_NUMBER), H.POLICE_NUMBER";
      // Only the third step has a geometry statement here; {2} is the entrance FID chosen last, so
      // the position shown is that single entrance.
      posfinderentry2.GeometryStatement3 = "select GEOM from LM_BU_HOUSE_ENTRANCE  where FID = {2}";
      posfinderentry2.GuiType = PositionFinderEntry.GUITypeEnum.StandardQueryControl;
      posfinderentry2.Priority = 0;
      posfinderentry2.InputType1 = PositionFinderEntry.InputType.StringInput;
      posfinderentry2.InputType2 = PositionFinderEntry.InputType.LikeStringInput;
      // Third step selects from the listed entrances, so no LIKE input is used.
      posfinderentry2.InputType3 = PositionFinderEntry.InputType.StringInput;
      CreateOrReplacePositionFinders.CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentry2);
      // Entry 6002 spans three point tables, LM_OW_BOUNDARYPOINT, LM_CP_PCP and LM_CP_ACP, at
      // every step.
      PositionFinderEntry posfinderentry3 = CreateOrReplacePositionFinders.GetPositionFinderEntry(updateHelper, 6002L, Resources.PosFinderNameNdBoundaryFixpoint);
      posfinderentry3.Name = Resources.PosFinderNameNdBoundaryFixpoint;
      posfinderentry3.StatementTitle1 = Resources.PosFinderTitleNumberDomain;
      posfinderentry3.StatementTitle2 = Resources.PosFinderTitlePointNumber;
      // UNION rather than UNION ALL removes the duplicates that arise when one domain has points
      // in two or three of the tables; the final order by sorts the combined list.
      posfinderentry3.SelectStatement1 = "select nd.FID, tbd.value||nd.NUMBERND||' '||nd.NAME_SECTOR NBIDENT \r\n                from LM_ND_NUMBER_DOMAIN nd, LM_ND_CANTON_TBD tbd,lm_ow_boundarypoint p \r\n                where nd.ID_CANTON =tbd.id \r\n                and p.fid_identnd=nd.fid \r\n                group by nd.fid, tbd.value||nd.NUMBERND||' '||nd.NAME_SECTOR \r\n                union \r\n                select nd.FID, tbd.value||nd.NUMBERND||' '||nd.NAME_SECTOR NBIDENT \r\n                from LM_ND_NUMBER_DOMAIN nd, LM_ND_CANTON_TBD tbd,lm_cp_pcp p \r\n                where nd.ID_CANTON =tbd.id \r\n                and p.fid_identnd=nd.fid \r\n                group by nd.fid, tbd.value||nd.NUMBERND||' '||nd.NAME_SECTOR \r\n                union \r\n                select nd.FID, tbd.value||nd.NUMBERND||' '||nd.NAME_SECTOR NBIDENT \r\n                from LM_ND_NUMBER_DOMAIN nd, LM_ND_CANTON_TBD tbd,lm_cp_acp p \r\n                where nd.ID_CANTON =tbd.id \r\n                and p.fid_identnd=nd.fid \r\n                group by nd.fid, tbd.value||nd.NUMBERND||' '||nd.NAME_SECTOR \r\n                order by NBIDENT";
      // UNION ALL keeps every matching point of the three tables, and the trailing order by
      // TB_POINTNUMBER applies to the whole combined result, not just the last select. Each branch
      // drops points without geometry.
      posfinderentry3.SelectStatement2 = "select p.FID, p.TB_POINTNUMBER \r\n                from LM_OW_BOUNDARYPOINT p \r\n                where p.TB_POINTNUMBER like ('{1}') \r\n                and p.FID_IDENTND = {0} \r\n                and p.GEOM is not NULL \r\n                union all \r\n                select p.FID, p.TB_POINTNUMBER \r\n                from LM_CP_PCP p \r\n                where p.TB_POINTNUMBER like ('{1}') \r\n                and p.FID_IDENTND = {0} \r\n                and p.GEOM is not NULL \r\n                union all \r\n                select p.FID, p.TB_POINTNUMBER \r\n                from LM_CP_ACP p \r\n                where p.TB_POINTNUMBER like ('{1}') \r\n                and p.FID_IDENTND = {0} \r\n                and p.GEOM is not NULL \r\n                order by TB_POINTNUMBER";
      // The chosen FID ({1}) is looked up in all three tables, and the geometry comes from
      // whichever table holds that FID.
      posfinderentry3.GeometryStatement2 = "select GEOM from LM_OW_BOUNDARYPOINT  where FID =  {1} \r\n                union all \r\n                select GEOM from LM_CP_PCP  where FID =  {1} \r\n                union all \r\n                select GEOM from LM_CP_ACP  where FID =  {1}";
      posfinderentry3.GuiType = PositionFinderEntry.GUITypeEnum.StandardQueryControl;
      posfinderentry3.InputType1 = PositionFinderEntry.InputType.StringInput;
      posfinderentry3.InputType2 = PositionFinderEntry.InputType.LikeStringInput;
      CreateOrReplacePositionFinders.CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentry3);
      // Entry 6003 has a single step: a job is found by name and its perimeter is shown.
      PositionFinderEntry posfinderentry4 = CreateOrReplacePositionFinders.GetPositionFinderEntry(updateHelper, 6003L, Resources.PosFinderNameJobsAll);
      posfinderentry4.Name = Resources.PosFinderNameJobsAll;
      posfinderentry4.StatementTitle1 = Resources.PosFinderTitleJobName;
      // Returns the perimeter ID rather than the job ID, since the geometry statement reads
      // TB_JOB_PERIMETER by that ID. Only perimeters with JOB_PERIMETER_TYPE_ID 1 and a geometry
      // are offered, so a job appears once per such perimeter.
      posfinderentry4.SelectStatement1 = "select p.ID, j.NAME \r\n                from TB_JOB j, TB_JOB_PERIMETER p \r\n                where j.ID = p.JOB_ID \r\n                and p.JOB_PERIMETER_TYPE_ID = 1 \r\n                and p.GEOM is not NULL \r\n                and j.NAME like ('{0}')";
      // {0} here is the perimeter ID from the select above.
      posfinderentry4.GeometryStatement1 = "select GEOM from TB_JOB_PERIMETER where ID = {0}";
      posfinderentry4.GuiType = PositionFinderEntry.GUITypeEnum.StandardQueryControl;
      posfinderentry4.Priority = 0;
      posfinderentry4.InputType1 = PositionFinderEntry.InputType.LikeStringInput;
      CreateOrReplacePositionFinders.CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentry4);
      // Entry 6004 restricts the domain list to domains with plans, then lists the plan numbers of
      // the chosen domain.
      PositionFinderEntry posfinderentry5 = CreateOrReplacePositionFinders.GetPositionFinderEntry(updateHelper, 6004L, Resources.PosFinderNameNdPlan);
      posfinderentry5.Name = Resources.PosFinderNameNdPlan;
      posfinderentry5.StatementTitle1 = Resources.PosFinderTitleNumberDomain;
      posfinderentry5.StatementTitle2 = Resources.PosFinderTitlePlanNumber;
      posfinderentry5.SelectStatement1 = "select nd.FID, tbd.value||nd.NUMBERND||' '||nd.NAME_SECTOR NBIDENT \r\n                from LM_ND_NUMBER_DOMAIN nd, LM_ND_CANTON_TBD tbd,LM_PL_PLAN p \r\n                where nd.ID_CANTON =tbd.id \r\n                and p.fid_identnd=nd.fid \r\n                group by nd.fid, tbd.value||nd.NUMBERND||' '||nd.NAME_SECTOR \r\n                order by NBIDENT";
      // No {1} appears, so this step does not filter by typed text. It lists every plan of the
      // chosen domain, ordered by length and then text so that plan 9 comes before plan 10, which
      // fits the StringInput set for step two below.
      posfinderentry5.SelectStatement2 = "select p.FID, p.PLAN_NUMBER \r\n                from LM_PL_PLAN p \r\n                where p.FID_IDENTND = {0} \r\n                order by length(p.PLAN_NUMBER), p.PLAN_NUMBER";
      // Goes from plan to its plan geometries, then through the centroid link to surfaces, and
      // SDO_AGGR_MBR returns one rectangle around all of them.
      posfinderentry5.GeometryStatement2 = "select SDO_AGGR_MBR(tsur.GEOM) \r\n                from LM_PL_PLAN_GEOMETRY g, LM_PLAN_TCEN tcen, LM_PLAN_TSUR tsur \r\n                where g.FID_PL_PLAN  = {1} \r\n                and g.FID = tcen.FID_CENTROID \r\n                and tcen.FID_TSUR = tsur.FID";
      posfinderentry5.GuiType = PositionFinderEntry.GUITypeEnum.StandardQueryControl;
      posfinderentry5.Priority = 0;
      posfinderentry5.InputType1 = PositionFinderEntry.InputType.StringInput;
      posfinderentry5.InputType2 = PositionFinderEntry.InputType.StringInput;
      CreateOrReplacePositionFinders.CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentry5);
      // Entry 6005 searches land cover and single object names together in one step.
      PositionFinderEntry posfinderentry6 = CreateOrReplacePositionFinders.GetPositionFinderEntry(updateHelper, 6005L, Resources.PosFinderNameLCSOObjects);
      posfinderentry6.Name = Resources.PosFinderNameLCSOObjects;
      posfinderentry6.StatementTitle1 = Resources.PosFinderTitleObjectName;
      // Both branches return the owning object key in the first column, so {0} in the geometry
      // statement may be a land cover surface FID or a single object FID; the final order by sorts
      // the merged list by name.
      posfinderentry6.SelectStatement1 = "select n.FID_LC_SURFACE, n.NAME_NUMBER \r\n                from LM_LC_OBJECT_NAME n \r\n                where n.NAME_NUMBER like ('{0}') \r\n                union all \r\n                select n.FID_SO_SINGLE_OBJECT, n.NAME_NUMBER \r\n                from LM_SO_OBJECT_NAME n \r\n                where n.NAME_NUMBER like ('{0}') \r\n                order by NAME_NUMBER";
      // Because the key may come from either table, it is tried against land cover surfaces and
      // against the line, point and surface elements of single objects; the outer SDO_AGGR_MBR
      // merges whatever rows match into one rectangle.
      posfinderentry6.GeometryStatement1 = "select SDO_AGGR_MBR(GEOM) from ( \r\n                select tsur.GEOM \r\n                from LM_LAND_COVER_TCEN tcen, LM_LAND_COVER_TSUR tsur \r\n                where tcen.FID_CENTROID = {0} \r\n                and tcen.FID_TSUR = tsur.FID \r\n                union all \r\n                select GEOM \r\n                from LM_SO_LINE_ELEMENT \r\n                where FID_SO_SINGLE_OBJECT = {0} \r\n                union all \r\n                select GEOM \r\n                from LM_SO_POINT_ELEMENT \r\n                where FID_SO_SINGLE_OBJECT = {0} \r\n                union all \r\n                select GEOM \r\n                from LM_SO_SURFACE_ELEMENT \r\n                where FID_SO_SINGLE_OBJECT = {0})";
      posfinderentry6.GuiType = PositionFinderEntry.GUITypeEnum.StandardQueryControl;
      posfinderentry6.Priority = 0;
      posfinderentry6.InputType1 = PositionFinderEntry.InputType.LikeStringInput;
      CreateOrReplacePositionFinders.CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentry6);
      // Entry 6006 finds a building through its insurance number within a number domain.
      PositionFinderEntry posfinderentry7 = CreateOrReplacePositionFinders.GetPositionFinderEntry(updateHelper, 6006L, Resources.PosFinderNameNdBuildingInsurance);
      posfinderentry7.Name = Resources.PosFinderNameNdBuildingInsurance;
      posfinderentry7.StatementTitle1 = Resources.PosFinderTitleNumberDomain;
      posfinderentry7.StatementTitle2 = Resources.PosFinderTitleInsuranceNumber;
      posfinderentry7.SelectStatement1 = "select nd.FID, tbd.value||nd.NUMBERND||' '||nd.NAME_SECTOR NBIDENT \r\n                from LM_ND_NUMBER_DOMAIN nd, LM_ND_CANTON_TBD tbd,LM_BU_BUILDING p \r\n                where nd.ID_CANTON =tbd.id \r\n                and p.fid_identnd=nd.fid \r\n                group by nd.fid, tbd.value||nd.NUMBERND||' '||nd.NAME_SECTOR \r\n                order by NBIDENT";
      // Insurance numbers reach buildings through the link table LM_BU_BUILD_BUILD_INSUR and the
      // building FID is returned, so {1} in the geometry statement is a building, not an insurance
      // record. A building with several matching insurance numbers appears once per number.
      posfinderentry7.SelectStatement2 = "select b.FID , i.INSURANCE_NUMBER \r\n                from LM_BU_BUILDING_INSURANCE i, LM_BU_BUILD_BUILD_INSUR bi, LM_BU_BUILDING b \r\n                where i.FID = bi.FID_BU_BUILDING_INSURANCE \r\n                and bi.FID_BU_BUILDING = b.FID \r\n                and b.FID_IDENTND = {0} \r\n                and i.INSURANCE_NUMBER like ('{1}') \r\n                order by length(i.INSURANCE_NUMBER), i.INSURANCE_NUMBER";
      // Collects the building's land cover surfaces and the line, point and surface elements of
      // single objects tied to the same building, then bounds them all with one SDO_AGGR_MBR.
      posfinderentry7.GeometryStatement2 = "select SDO_AGGR_MBR(GEOM) from ( \r\n                select tsur.GEOM \r\n                from LM_LC_SURFACE s, LM_LAND_COVER_TCEN tcen, LM_LAND_COVER_TSUR tsur \r\n                where s.FID_BU_BUILDING  = {1} \r\n                and s.FID = tcen.FID_CENTROID \r\n                and tcen.FID_TSUR = tsur.FID \r\n                union all \r\n                select le.GEOM \r\n                from LM_SO_LINE_ELEMENT le, LM_SO_SINGLE_OBJECT so \r\n                where so.FID = le.FID_SO_SINGLE_OBJECT \r\n                and so.FID_BU_BUILDING = {1} \r\n                union all \r\n                select pe.GEOM \r\n                from LM_SO_POINT_ELEMENT pe, LM_SO_SINGLE_OBJECT so \r\n                where so.FID = pe.FID_SO_SINGLE_OBJECT \r\n                and so.FID_BU_BUILDING = {1} \r\n                union all \r\n                select se.GEOM \r\n                from LM_SO_SURFACE_ELEMENT se, LM_SO_SINGLE_OBJECT so \r\n                where so.FID = se.FID_SO_SINGLE_OBJECT \r\n                and so.FID_BU_BUILDING = {1})";
      posfinderentry7.GuiType = PositionFinderEntry.GUITypeEnum.StandardQueryControl;
      posfinderentry7.Priority = 0;
      posfinderentry7.InputType1 = PositionFinderEntry.InputType.StringInput;
      posfinderentry7.InputType2 = PositionFinderEntry.InputType.LikeStringInput;
      CreateOrReplacePositionFinders.CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentry7);
      // Entry 6007 finds a locality by name in one step.
      PositionFinderEntry posfinderentry8 = CreateOrReplacePositionFinders.GetPositionFinderEntry(updateHelper, 6007L, Resources.PosFinderNameLocality);
      posfinderentry8.Name = Resources.PosFinderNameLocality;
      posfinderentry8.StatementTitle1 = Resources.PosFinderTitleLocalityName;
      // No order by, so the database decides the row order; the key returned is the locality FID
      // read by the geometry statement.
      posfinderentry8.SelectStatement1 = "select l.FID_LO_LOCALITY, l.TEXT \r\n                from LM_LO_LOCALITY_NAME l \r\n                where l.TEXT like ('{0}')";
      posfinderentry8.GeometryStatement1 = "select GEOM from LM_LO_LOCALITY where FID = {0}";
      posfinderentry8.GuiType = PositionFinderEntry.GUITypeEnum.StandardQueryControl;
      posfinderentry8.Priority = 0;
      posfinderentry8.InputType1 = PositionFinderEntry.InputType.LikeStringInput;
      CreateOrReplacePositionFinders.CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentry8);
      // Entry 6008 offers a municipality list in one step.
      PositionFinderEntry posfinderentry9 = CreateOrReplacePositionFinders.GetPositionFinderEntry(updateHelper, 6008L, Resources.PosFinderNameMunicipality);
      posfinderentry9.Name = Resources.PosFinderNameMunicipality;
      posfinderentry9.StatementTitle1 = Resources.PosFinderTitleMunicipalityName;
      // No WHERE and no ORDER BY: every municipality is listed, and the StringInput set below fits
      // a list that is not filtered by LIKE.
      posfinderentry9.SelectStatement1 = "select m.FID, m.NAME from LM_AD_MUNICIPALITY m";
      // Municipality boundary surfaces are reached through centroid links and merged into a single
      // bounding rectangle.
      posfinderentry9.GeometryStatement1 = "select SDO_AGGR_MBR(tsur.GEOM) \r\n                from LM_AD_MUNICIP_BOUNDARY b, LM_MUNICIPALITY_TCEN tcen, LM_MUNICIPALITY_TSUR tsur \r\n                where B.FID_AD_MUNICIPALITY = {0} \r\n                and b.FID = tcen.FID_CENTROID \r\n                and tcen.FID_TSUR = tsur.FID";
      posfinderentry9.GuiType = PositionFinderEntry.GUITypeEnum.StandardQueryControl;
      posfinderentry9.Priority = 0;
      posfinderentry9.InputType1 = PositionFinderEntry.InputType.StringInput;
      CreateOrReplacePositionFinders.CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentry9);
      // Entry 6009 works on text values rather than FIDs at both steps.
      PositionFinderEntry posfinderentry10 = CreateOrReplacePositionFinders.GetPositionFinderEntry(updateHelper, 6009L, Resources.PosFinderNameAdressSeq);
      posfinderentry10.Name = Resources.PosFinderNameAdressSeq;
      posfinderentry10.StatementTitle1 = Resources.PosFinderTitleStreetName;
      posfinderentry10.StatementTitle2 = Resources.PosFinderTitleHouseNumber;
      // Returns only the name column with distinct, so a street name held by several locations
      // appears once; {0} in the next statements is therefore the name itself, compared as quoted
      // text.
      posfinderentry10.SelectStatement1 = "select distinct ln.LOCATION_NAME \r\n                from LM_LO_LOCATION_NAME ln, LM_LO_LOCATION l \r\n                where ln.FID_LO_LOCATION = l.FID \r\n                order by ln.LOCATION_NAME";
      // The '%' is appended in the SQL, so typed text matches as a prefix: input 1 finds house
      // numbers 1, 12 and 1a on that street.
      posfinderentry10.SelectStatement2 = "select he.HOUSE_NUMBER \r\n                from LM_BU_HOUSE_ENTRANCE he, LM_LO_LOCATION_NAME ln \r\n                where he.HOUSE_NUMBER like '{1}%' \r\n                and ln.LOCATION_NAME = '{0}' \r\n                and ln.FID_LO_LOCATION = he.FID_LO_LOCATION \r\n                order by he.HOUSE_NUMBER";
      // Matches house number and street name exactly; if several entrances share both, the
      // statement returns one row per entrance.
      posfinderentry10.GeometryStatement2 = "select he.GEOM \r\n                from LM_BU_HOUSE_ENTRANCE he, LM_LO_LOCATION_NAME ln \r\n                where he.HOUSE_NUMBER = '{1}' \r\n                and ln.LOCATION_NAME = '{0}' \r\n                and ln.FID_LO_LOCATION = he.FID_LO_LOCATION";
      posfinderentry10.GuiType = PositionFinderEntry.GUITypeEnum.StandardQueryControl;
      posfinderentry10.Priority = 0;
      posfinderentry10.InputType1 = PositionFinderEntry.InputType.StringInput;
      posfinderentry10.InputType2 = PositionFinderEntry.InputType.LikeStringInput;
      CreateOrReplacePositionFinders.CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentry10);
      // Entries 6010 to 6014 set no SQL: TableName names the table or view to read, and the column
      // properties say which columns hold the key, the geometry and each input.
      PositionFinderEntry posfinderentry11 = CreateOrReplacePositionFinders.GetPositionFinderEntry(updateHelper, 6010L, Resources.PosFinderNameAdressFlat);
      posfinderentry11.Name = Resources.PosFinderNameAdressFlat;
      posfinderentry11.StatementTitle1 = Resources.PosFinderTitleStreetName;
      posfinderentry11.StatementTitle2 = Resources.PosFinderTitleHouseNumber;
      // Two inputs, read from LOCATION_NAME and HOUSE_NUMBER in that order, both as drop-down
      // inputs.
      posfinderentry11.GuiType = PositionFinderEntry.GUITypeEnum.DropdownList;
      posfinderentry11.Priority = 0;
      posfinderentry11.InputType1 = PositionFinderEntry.InputType.DropdownListInput;
      posfinderentry11.InputType2 = PositionFinderEntry.InputType.DropdownListInput;
      posfinderentry11.TableName = "LM_V_POS_ADRESS";
      posfinderentry11.PrimaryKeyColumn = "FID";
      posfinderentry11.GeometryColumn = "GEOM";
      posfinderentry11.InputColumn1 = "LOCATION_NAME";
      posfinderentry11.InputColumn2 = "HOUSE_NUMBER";
      CreateOrReplacePositionFinders.CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentry11);
      // Entry 6011 is a single drop-down over points in LM_CP_PCP keyed by TB_POINTNUMBER; unlike
      // entry 6002 it covers that one table only.
      PositionFinderEntry posfinderentry12 = CreateOrReplacePositionFinders.GetPositionFinderEntry(updateHelper, 6011L, Resources.PosFinderNameFixpoint);
      posfinderentry12.Name = Resources.PosFinderNameFixpoint;
      posfinderentry12.StatementTitle1 = Resources.PosFinderTitlePointNumber;
      posfinderentry12.GuiType = PositionFinderEntry.GUITypeEnum.DropdownList;
      posfinderentry12.Priority = 0;
      posfinderentry12.InputType1 = PositionFinderEntry.InputType.StringInput;
      posfinderentry12.TableName = "LM_CP_PCP";
      posfinderentry12.PrimaryKeyColumn = "FID";
      posfinderentry12.GeometryColumn = "GEOM";
      posfinderentry12.InputColumn1 = "TB_POINTNUMBER";
      CreateOrReplacePositionFinders.CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentry12);
      // Same layout as entry 6011 but over LM_OW_BOUNDARYPOINT.
      PositionFinderEntry posfinderentry13 = CreateOrReplacePositionFinders.GetPositionFinderEntry(updateHelper, 6012L, Resources.PosFinderNameBoundaryPoint);
      posfinderentry13.Name = Resources.PosFinderNameBoundaryPoint;
      posfinderentry13.StatementTitle1 = Resources.PosFinderTitlePointNumber;
      posfinderentry13.GuiType = PositionFinderEntry.GUITypeEnum.DropdownList;
      posfinderentry13.Priority = 0;
      posfinderentry13.InputType1 = PositionFinderEntry.InputType.StringInput;
      posfinderentry13.TableName = "LM_OW_BOUNDARYPOINT";
      posfinderentry13.PrimaryKeyColumn = "FID";
      posfinderentry13.GeometryColumn = "GEOM";
      posfinderentry13.InputColumn1 = "TB_POINTNUMBER";
      CreateOrReplacePositionFinders.CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentry13);
      // Property drop-down reading the view LM_V_POS_PROPERTY by PROPERTY_NUMBER.
      PositionFinderEntry posfinderentry14 = CreateOrReplacePositionFinders.GetPositionFinderEntry(updateHelper, 6013L, Resources.PosFinderNamePropertyFlat);
      posfinderentry14.Name = Resources.PosFinderNamePropertyFlat;
      posfinderentry14.StatementTitle1 = Resources.PosFinderTitlePropertyNumber;
      posfinderentry14.GuiType = PositionFinderEntry.GUITypeEnum.DropdownList;
      posfinderentry14.Priority = 0;
      posfinderentry14.InputType1 = PositionFinderEntry.InputType.StringInput;
      posfinderentry14.TableName = "LM_V_POS_PROPERTY";
      posfinderentry14.PrimaryKeyColumn = "FID";
      posfinderentry14.GeometryColumn = "GEOM";
      posfinderentry14.InputColumn1 = "PROPERTY_NUMBER";
      CreateOrReplacePositionFinders.CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentry14);
      // Street drop-down reading LM_V_POS_STREET by LOCATION_NAME; unlike entry 6010 it has no
      // house number input.
      PositionFinderEntry posfinderentry15 = CreateOrReplacePositionFinders.GetPositionFinderEntry(updateHelper, 6014L, Resources.PosFinderNameStreet);
      posfinderentry15.Name = Resources.PosFinderNameStreet;
      posfinderentry15.StatementTitle1 = Resources.PosFinderTitleStreetName;
      posfinderentry15.GuiType = PositionFinderEntry.GUITypeEnum.DropdownList;
      posfinderentry15.Priority = 0;
      posfinderentry15.InputType1 = PositionFinderEntry.InputType.StringInput;
      posfinderentry15.TableName = "LM_V_POS_STREET";
      posfinderentry15.PrimaryKeyColumn = "FID";
      posfinderentry15.GeometryColumn = "GEOM";
      posfinderentry15.InputColumn1 = "LOCATION_NAME";
      CreateOrReplacePositionFinders.CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentry15);
      // Entry 6015 finds a property by number across all domains, while entry 6016 first picks a
      // domain.
      PositionFinderEntry posfinderentry16 = CreateOrReplacePositionFinders.GetPositionFinderEntry(updateHelper, 6015L, Resources.PosFinderNamePropertySeq);
      posfinderentry16.Name = Resources.PosFinderNamePropertySeq;
      posfinderentry16.StatementTitle1 = Resources.PosFinderTitlePropertyNumber;
      // Ordering by length and then text sorts property 5 before property 40.
      posfinderentry16.SelectStatement1 = "select p.FID, p.PROPERTY_NUMBER \r\n                 from LM_OW_PROPERTY p \r\n                 where p.property_number like '{0}' \r\n                 order by length(p.PROPERTY_NUMBER), p.PROPERTY_NUMBER";
      // A property may be made of real estate surfaces, LM_OW_DPR geometries and LM_OW_MINE
      // geometries; all three are unioned and bounded, so the rectangle covers every part found.
      posfinderentry16.GeometryStatement1 = "select SDO_AGGR_MBR(GEOM) \r\n                from (select tsur.GEOM \r\n                from LM_OW_REAL_ESTATE r, \r\n                LM_REAL_ESTATE_TCEN tcen, \r\n                LM_REAL_ESTATE_TSUR tsur \r\n                where r.FID_OW_PROPERTY = {0} \r\n                and r.FID = tcen.FID_CENTROID \r\n                and tcen.FID_TSUR = tsur.FID \r\n                union all \r\n                select d.GEOM \r\n                from LM_OW_DPR d \r\n                where d.FID_OW_PROPERTY = {0} \r\n                union all \r\n                select m.GEOM from LM_OW_MINE m where m.FID_OW_PROPERTY = {0})";
      posfinderentry16.GuiType = PositionFinderEntry.GUITypeEnum.StandardQueryControl;
      posfinderentry16.Priority = 0;
      posfinderentry16.InputType1 = PositionFinderEntry.InputType.LikeStringInput;
      CreateOrReplacePositionFinders.CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentry16);
      // Entry 6016 is the domain-first variant of 6015: same property tables, with FID_IDENTND
      // limited to the domain chosen in step one.
      PositionFinderEntry posfinderentry17 = CreateOrReplacePositionFinders.GetPositionFinderEntry(updateHelper, 6016L, Resources.PosFinderNameNdProperty);
      posfinderentry17.Name = Resources.PosFinderNameNdProperty;
      posfinderentry17.StatementTitle1 = Resources.PosFinderTitleNumberDomain;
      posfinderentry17.StatementTitle2 = Resources.PosFinderTitlePropertyNumber;
      posfinderentry17.SelectStatement1 = "select nd.FID, tbd.value||nd.NUMBERND||' '||nd.NAME_SECTOR NBIDENT \r\n                from LM_ND_NUMBER_DOMAIN nd, LM_ND_CANTON_TBD tbd,lm_ow_property p \r\n                where nd.ID_CANTON =tbd.id \r\n                and p.fid_identnd=nd.fid \r\n                group by nd.fid, tbd.value||nd.NUMBERND||' '||nd.NAME_SECTOR \r\n                order by NBIDENT";
      posfinderentry17.SelectStatement2 = "select p.FID, p.PROPERTY_NUMBER \r\n                from LM_OW_PROPERTY p \r\n                where p.PROPERTY_NUMBER like ('{1}') \r\n                and p.FID_IDENTND = {0} \r\n                order by length(p.PROPERTY_NUMBER), p.PROPERTY_NUMBER";
      // Same three geometry sources as entry 6015, keyed by {1}, the property chosen in step two.
      posfinderentry17.GeometryStatement2 = "select SDO_AGGR_MBR(GEOM) from ( \r\n                select tsur.GEOM \r\n                from LM_OW_REAL_ESTATE r, LM_REAL_ESTATE_TCEN tcen, LM_REAL_ESTATE_TSUR tsur \r\n                where r.FID_OW_PROPERTY = {1} \r\n                and r.FID = tcen.FID_CENTROID \r\n                and tcen.FID_TSUR = tsur.FID \r\n                union all \r\n                select d.GEOM \r\n                from LM_OW_DPR d \r\n                where d.FID_OW_PROPERTY = {1} \r\n                union all \r\n                select m.GEOM \r\n                from LM_OW_MINE m \r\n                where m.FID_OW_PROPERTY = {1})";
      posfinderentry17.GuiType = PositionFinderEntry.GUITypeEnum.StandardQueryControl;
      posfinderentry17.Priority = 0;
      posfinderentry17.InputType1 = PositionFinderEntry.InputType.StringInput;
      posfinderentry17.InputType2 = PositionFinderEntry.InputType.LikeStringInput;
      CreateOrReplacePositionFinders.CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentry17);
      // Entry 6017 lists the same kind of job perimeters as 6003 but without a name filter,
      // keeping only jobs with at least one version in state 2 or 3.
      PositionFinderEntry posfinderentry18 = CreateOrReplacePositionFinders.GetPositionFinderEntry(updateHelper, 6017L, Resources.PosFinderNameJobsOpenPending);
      posfinderentry18.Name = Resources.PosFinderNameJobsOpenPending;
      posfinderentry18.StatementTitle1 = Resources.PosFinderTitleJobName;
      // The EXISTS subquery keeps each perimeter once even if a job has several versions in those
      // states, where a plain join would repeat rows per version. No {0} appears, so the input
      // does not narrow the list.
      posfinderentry18.SelectStatement1 = "select p.ID, j.NAME \r\n                from TB_JOB j, TB_JOB_PERIMETER p \r\n                where j.ID = p.JOB_ID \r\n                and p.JOB_PERIMETER_TYPE_ID = 1 \r\n                and p.GEOM is not NULL \r\n                and exists(select 1 from tb_job_version jv where jv.job_id=j.id and jv.state in(2,3))";
      posfinderentry18.GeometryStatement1 = "select GEOM from TB_JOB_PERIMETER where ID = {0}";
      posfinderentry18.GuiType = PositionFinderEntry.GUITypeEnum.StandardQueryControl;
      posfinderentry18.Priority = 0;
      posfinderentry18.InputType1 = PositionFinderEntry.InputType.StringInput;
      CreateOrReplacePositionFinders.CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentry18);
    }

    /// <summary>
    /// Called once per entry from CreateOrUpdate, after all of that entry's properties are set,
    /// since it is the only place where an entry is stored.
    /// </summary>
    private static void CreateOrUpdatePositionFinderEntry(
      DocumentStructure updateHelper,
      PositionFinderEntry posfinderentry)
    {
      // An entry already in the list is written back with Update(); adding it a second time is
      // avoided, so running this setup again on the same model updates entries instead of
      // duplicating them.
      if (updateHelper.TBConnection.PositionFinder.Contains(posfinderentry))
        posfinderentry.Update();
      else
        updateHelper.TBConnection.PositionFinder.Add(posfinderentry);
    }

    /// <summary>
    /// Reads the list by id and otherwise constructs an entry bound to the same connection. A new
    /// entry is not in the list yet, so CreateOrUpdatePositionFinderEntry later finds it absent and
    /// adds it.
    /// </summary>
    private static PositionFinderEntry GetPositionFinderEntry(
      DocumentStructure updateHelper,
      long id,
      string name)
    {
      // The name reaches only the constructor; an existing entry keeps its stored name until the
      // caller assigns Name.
      return !updateHelper.TBConnection.PositionFinder.Contains(id) ? new PositionFinderEntry(updateHelper.TBConnection, id, name) : updateHelper.TBConnection.PositionFinder[id];
    }
  }
}
