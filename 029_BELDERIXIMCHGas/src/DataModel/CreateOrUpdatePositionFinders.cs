/*
 * Registers ten position finder entries in the connection's PositionFinder collection, so users
 * can find gas objects either by two chained lists or by typing a name. CreateOrUpdate handles
 * each entry in the same three steps. GetPositionFinderEntry fetches the stored entry for a fixed
 * numeric id or builds a new one, every setting is then assigned from code, and
 * CreateOrUpdatePositionFinderEntry either updates the stored entry or adds the new one. Entries
 * are matched by id rather than by name, so running the routine again refreshes the same entries
 * instead of adding duplicates. The ids form three groups: 5000–5004 pressure-zone lists,
 * 5100–5103 name text boxes, and 5200–5201 street lists.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Gas.DataModel
{
    internal static class CreateOrUpdatePositionFinders
    {
        /// <summary>
        /// Create or update the position finders
        /// </summary>
        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            // The argument is checked before any entry is read, so a null helper fails with
            // ArgumentNullException and leaves the collection untouched.
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }

            #region Position finders

            // Net position finder lantern
            PositionFinderEntry posfinderentryLantern = GetPositionFinderEntry(updateHelper, 5000, Properties.Resources.PositionFinderPrintZoneLatern);
            // Name is assigned even though GetPositionFinderEntry already passed it to the
            // constructor, because an entry found by id keeps its stored name. This line also
            // carries the current resource string onto existing entries.
            posfinderentryLantern.Name = Properties.Resources.PositionFinderPrintZoneLatern;
            posfinderentryLantern.StatementTitle1 = Properties.Resources.PositionFinderPrintZoneStatement;
            // This is the first step of the two-list finder. The query returns FID and NAME_NUMBER
            // for every pressure zone, sorted by name, and the FID is what the second statement
            // compares against FID_PRESSUREZONE.
            posfinderentryLantern.SelectStatement1 = "select FID, NAME_NUMBER from GA_AD_PRESSUREZONE order by NAME_NUMBER";
            posfinderentryLantern.StatementTitle2 = Properties.Resources.PositionFinderNameNumberStatementTitle;
            // {0} sits where a pressure-zone FID is compared, so it carries the zone chosen in the
            // first list; only lanterns in that zone are offered, sorted by NAME_NUMBER.
            posfinderentryLantern.SelectStatement2 = "select FID, NAME_NUMBER from GA_V_POS_LANTERN where FID_PRESSUREZONE = {0} order by NAME_NUMBER";
            // {1} is compared with the view's FID, so it carries the object chosen in the second
            // list, and the GEOM returned is the geometry for that position.
            posfinderentryLantern.GeometryStatement2 = "select GEOM from GA_V_POS_LANTERN where FID = {1}";
            // With the List GUI and both input types set to List, both steps are picks from query
            // results rather than typed values. The following pressure-zone finders differ from
            // this one only in id, name and the view they query.
            posfinderentryLantern.GuiType = PositionFinderEntry.GUITypeEnum.List;
            posfinderentryLantern.Priority = 0;
            posfinderentryLantern.InputType1 = PositionFinderEntry.InputType.List;
            posfinderentryLantern.InputType2 = PositionFinderEntry.InputType.List;
            // This call must come after all settings, since it is where an existing entry's
            // changes are saved or a new entry is added.
            CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentryLantern);

            // Net position finder plant
            PositionFinderEntry posfinderentryPlant = GetPositionFinderEntry(updateHelper, 5001, Properties.Resources.PositionFinderPrintZonePlant);
            posfinderentryPlant.Name = Properties.Resources.PositionFinderPrintZonePlant;
            posfinderentryPlant.StatementTitle1 = Properties.Resources.PositionFinderPrintZoneStatement;
            posfinderentryPlant.SelectStatement1 = "select FID, NAME_NUMBER from GA_AD_PRESSUREZONE order by NAME_NUMBER";
            posfinderentryPlant.StatementTitle2 = Properties.Resources.PositionFinderNameNumberStatementTitle;
            posfinderentryPlant.SelectStatement2 = "select FID, NAME_NUMBER from GA_V_POS_PLANT where FID_PRESSUREZONE = {0} order by NAME_NUMBER";
            posfinderentryPlant.GeometryStatement2 = "select GEOM from GA_V_POS_PLANT where FID = {1}";
            posfinderentryPlant.GuiType = PositionFinderEntry.GUITypeEnum.List;
            posfinderentryPlant.Priority = 0;
            posfinderentryPlant.InputType1 = PositionFinderEntry.InputType.List;
            posfinderentryPlant.InputType2 = PositionFinderEntry.InputType.List;
            CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentryPlant);

            // Net position finder station
            PositionFinderEntry posfinderentryStation = GetPositionFinderEntry(updateHelper, 5002, Properties.Resources.PositionFinderPrintZoneStation);
            posfinderentryStation.Name = Properties.Resources.PositionFinderPrintZoneStation;
            posfinderentryStation.StatementTitle1 = Properties.Resources.PositionFinderPrintZoneStatement;
            posfinderentryStation.SelectStatement1 = "select FID, NAME_NUMBER from GA_AD_PRESSUREZONE order by NAME_NUMBER";
            posfinderentryStation.StatementTitle2 = Properties.Resources.PositionFinderNameNumberStatementTitle;
            posfinderentryStation.SelectStatement2 = "select FID, NAME_NUMBER from GA_V_POS_STATION where FID_PRESSUREZONE = {0} order by NAME_NUMBER";
            posfinderentryStation.GeometryStatement2 = "select GEOM from GA_V_POS_STATION where FID = {1}";
            posfinderentryStation.GuiType = PositionFinderEntry.GUITypeEnum.List;
            posfinderentryStation.Priority = 0;
            posfinderentryStation.InputType1 = PositionFinderEntry.InputType.List;
            posfinderentryStation.InputType2 = PositionFinderEntry.InputType.List;
            CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentryStation);

            // Net position finder special site
            PositionFinderEntry posfinderentrySpecialSite = GetPositionFinderEntry(updateHelper, 5003, Properties.Resources.PositionFinderPrintZoneSpecialSite);
            posfinderentrySpecialSite.Name = Properties.Resources.PositionFinderPrintZoneSpecialSite;
            posfinderentrySpecialSite.StatementTitle1 = Properties.Resources.PositionFinderPrintZoneStatement;
            posfinderentrySpecialSite.SelectStatement1 = "select FID, NAME_NUMBER from GA_AD_PRESSUREZONE order by NAME_NUMBER";
            posfinderentrySpecialSite.StatementTitle2 = Properties.Resources.PositionFinderNameNumberStatementTitle;
            posfinderentrySpecialSite.SelectStatement2 = "select FID, NAME_NUMBER from GA_V_POS_SITE where FID_PRESSUREZONE = {0} order by NAME_NUMBER";
            posfinderentrySpecialSite.GeometryStatement2 = "select GEOM from GA_V_POS_SITE where FID = {1}";
            posfinderentrySpecialSite.GuiType = PositionFinderEntry.GUITypeEnum.List;
            posfinderentrySpecialSite.Priority = 0;
            posfinderentrySpecialSite.InputType1 = PositionFinderEntry.InputType.List;
            posfinderentrySpecialSite.InputType2 = PositionFinderEntry.InputType.List;
            CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentrySpecialSite);

            // Net position finder tank
            PositionFinderEntry posfinderentryTank = GetPositionFinderEntry(updateHelper, 5004, Properties.Resources.PositionFinderPrintZoneTank);
            posfinderentryTank.Name = Properties.Resources.PositionFinderPrintZoneTank;
            posfinderentryTank.StatementTitle1 = Properties.Resources.PositionFinderPrintZoneStatement;
            posfinderentryTank.SelectStatement1 = "select FID, NAME_NUMBER from GA_AD_PRESSUREZONE order by NAME_NUMBER";
            posfinderentryTank.StatementTitle2 = Properties.Resources.PositionFinderNameNumberStatementTitle;
            posfinderentryTank.SelectStatement2 = "select FID, NAME_NUMBER from GA_V_POS_TANK where FID_PRESSUREZONE = {0} order by NAME_NUMBER";
            posfinderentryTank.GeometryStatement2 = "select GEOM from GA_V_POS_TANK where FID = {1}";
            posfinderentryTank.GuiType = PositionFinderEntry.GUITypeEnum.List;
            posfinderentryTank.Priority = 0;
            posfinderentryTank.InputType1 = PositionFinderEntry.InputType.List;
            posfinderentryTank.InputType2 = PositionFinderEntry.InputType.List;
            CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentryTank);

            // Net name position finder station
            PositionFinderEntry posfinderentryNameStation = GetPositionFinderEntry(updateHelper, 5100, Properties.Resources.PositionFinderNameStation);
            posfinderentryNameStation.Name = Properties.Resources.PositionFinderNameStation;
            // Text-box finders give no SELECT statements. Instead the table, key, geometry and
            // input columns are named, and the user types a NAME_NUMBER that is looked up in
            // TableName.
            posfinderentryNameStation.TableName = "GA_V_POS_STATION";
            posfinderentryNameStation.PrimaryKeyColumn = "FID";
            posfinderentryNameStation.GeometryColumn = "GEOM";
            posfinderentryNameStation.InputColumn1 = "NAME_NUMBER";
            posfinderentryNameStation.StatementTitle1 = Properties.Resources.PositionFinderNameNumberStatementTitle;
            // InputType1 and InputType2 are not assigned for text-box finders, so an entry found
            // by id keeps whatever values it already stores for them.
            posfinderentryNameStation.GuiType = PositionFinderEntry.GUITypeEnum.Textbox;
            posfinderentryNameStation.Priority = 0;
            CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentryNameStation);

            // Net name position finder tank
            PositionFinderEntry posfinderentryNameTank = GetPositionFinderEntry(updateHelper, 5101, Properties.Resources.PositionFinderNameTank);
            posfinderentryNameTank.Name = Properties.Resources.PositionFinderNameTank;
            posfinderentryNameTank.TableName = "GA_V_POS_TANK";
            posfinderentryNameTank.PrimaryKeyColumn = "FID";
            posfinderentryNameTank.GeometryColumn = "GEOM";
            posfinderentryNameTank.InputColumn1 = "NAME_NUMBER";
            posfinderentryNameTank.StatementTitle1 = Properties.Resources.PositionFinderNameNumberStatementTitle;
            posfinderentryNameTank.GuiType = PositionFinderEntry.GUITypeEnum.Textbox;
            posfinderentryNameTank.Priority = 0;
            CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentryNameTank);

            // Net name position finder plant
            PositionFinderEntry posfinderentryNamePlant = GetPositionFinderEntry(updateHelper, 5102, Properties.Resources.PositionFinderNamePlant);
            posfinderentryNamePlant.Name = Properties.Resources.PositionFinderNamePlant;
            posfinderentryNamePlant.TableName = "GA_V_POS_PLANT";
            posfinderentryNamePlant.PrimaryKeyColumn = "FID";
            posfinderentryNamePlant.GeometryColumn = "GEOM";
            posfinderentryNamePlant.InputColumn1 = "NAME_NUMBER";
            posfinderentryNamePlant.StatementTitle1 = Properties.Resources.PositionFinderNameNumberStatementTitle;
            posfinderentryNamePlant.GuiType = PositionFinderEntry.GUITypeEnum.Textbox;
            posfinderentryNamePlant.Priority = 0;
            CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentryNamePlant);

            // Schäden
            PositionFinderEntry posfinderentryDamage = GetPositionFinderEntry(updateHelper, 5103, Properties.Resources.PositionFinderNameDamage);
            posfinderentryDamage.Name = Properties.Resources.PositionFinderNameDamage;
            // Unlike the other name finders, this one reads the table GA_PI_DAMAGE rather than a
            // GA_V_POS view.
            posfinderentryDamage.TableName = "GA_PI_DAMAGE";
            posfinderentryDamage.PrimaryKeyColumn = "FID";
            posfinderentryDamage.GeometryColumn = "GEOM";
            posfinderentryDamage.InputColumn1 = "NAME_NUMBER";
            posfinderentryDamage.StatementTitle1 = Properties.Resources.PositionFinderNameNumberStatementTitle;
            posfinderentryDamage.GuiType = PositionFinderEntry.GUITypeEnum.Textbox;
            posfinderentryDamage.Priority = 0;
            CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentryDamage);

            // Geo street house position finder
            PositionFinderEntry posfinderentryStreetHouse = GetPositionFinderEntry(updateHelper, 5200, Properties.Resources.PositionFinderStreetHouse);
            posfinderentryStreetHouse.Name = Properties.Resources.PositionFinderStreetHouse;
            posfinderentryStreetHouse.StatementTitle1 = Properties.Resources.PositionFinderStreetStatement;
            // Only locations with at least one house connection are listed, because the subquery
            // collects the distinct FID_LOCATION values of GA_V_POS_HOUSE_CONN.
            posfinderentryStreetHouse.SelectStatement1 = "select FID, NAME_NUMBER from GA_AD_LOCATION where FID in (select distinct FID_LOCATION from GA_V_POS_HOUSE_CONN) order by NAME_NUMBER";
            posfinderentryStreetHouse.StatementTitle2 = Properties.Resources.PositionFinderHouseNumberStatement;
            // The label joins house number and supplement with a space. For HOUSE_NUMBER '12' and
            // HOUSE_SUPPLEMENT 'a', coalesce yields 'a', replace turns it into ' a', and the label
            // becomes '12 a'. {0} is the location FID chosen in the first list.
            posfinderentryStreetHouse.SelectStatement2 = "select FID, HOUSE_NUMBER || replace(coalesce(HOUSE_SUPPLEMENT, ''), HOUSE_SUPPLEMENT, ' ' || HOUSE_SUPPLEMENT) from GA_V_POS_HOUSE_CONN where FID_LOCATION = {0} order by HOUSE_NUMBER";
            posfinderentryStreetHouse.GeometryStatement2 = "select GEOM from GA_V_POS_HOUSE_CONN where FID = {1}";
            posfinderentryStreetHouse.GuiType = PositionFinderEntry.GUITypeEnum.List;
            posfinderentryStreetHouse.Priority = 0;
            posfinderentryStreetHouse.InputType1 = PositionFinderEntry.InputType.List;
            posfinderentryStreetHouse.InputType2 = PositionFinderEntry.InputType.List;
            CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentryStreetHouse);

            // Geo special site position finder
            PositionFinderEntry posfinderentryStreetSpecialSite = GetPositionFinderEntry(updateHelper, 5201, Properties.Resources.PositionFinderStreetSpecialSite);
            posfinderentryStreetSpecialSite.Name = Properties.Resources.PositionFinderStreetSpecialSite;
            posfinderentryStreetSpecialSite.StatementTitle1 = Properties.Resources.PositionFinderStreetStatement;
            // This uses the same street-then-number scheme as the house finder, but both steps
            // read GA_V_POS_SITE, so only locations that have a special site appear.
            posfinderentryStreetSpecialSite.SelectStatement1 = "select FID, NAME_NUMBER from GA_AD_LOCATION where FID in (select distinct FID_LOCATION from GA_V_POS_SITE) order by NAME_NUMBER";
            posfinderentryStreetSpecialSite.StatementTitle2 = Properties.Resources.PositionFinderHouseNumberStatement;
            posfinderentryStreetSpecialSite.SelectStatement2 = "select FID, HOUSE_NUMBER || replace(coalesce(HOUSE_SUPPLEMENT, ''), HOUSE_SUPPLEMENT, ' ' || HOUSE_SUPPLEMENT) from GA_V_POS_SITE where FID_LOCATION = {0} order by HOUSE_NUMBER";
            posfinderentryStreetSpecialSite.GeometryStatement2 = "select GEOM from GA_V_POS_SITE where FID = {1}";
            posfinderentryStreetSpecialSite.GuiType = PositionFinderEntry.GUITypeEnum.List;
            posfinderentryStreetSpecialSite.Priority = 0;
            posfinderentryStreetSpecialSite.InputType1 = PositionFinderEntry.InputType.List;
            posfinderentryStreetSpecialSite.InputType2 = PositionFinderEntry.InputType.List;
            CreateOrUpdatePositionFinderEntry(updateHelper, posfinderentryStreetSpecialSite);
            #endregion
        }

        /// <summary>
        /// Creates or updates a position finder entry
        /// </summary>
        /// <param name="updateHelper">Update document structure</param>
        /// <param name="posfinderentry">Entry to create or update</param>
        private static void CreateOrUpdatePositionFinderEntry(DocumentStructure updateHelper, PositionFinderEntry posfinderentry)
        {
            // Contains is called with the entry object itself. An entry returned by the indexer in
            // GetPositionFinderEntry is already in the collection and gets Update, while one built
            // by the constructor is not and gets Add.
            if (updateHelper.TBConnection.PositionFinder.Contains(posfinderentry))
            {
                // Update saves the settings the caller assigned to the stored entry; nothing is
                // added, so no second entry with the same id appears.
                posfinderentry.Update();
            }
            else
            {
                updateHelper.TBConnection.PositionFinder.Add(posfinderentry);
            }
        }

        /// <summary>
        /// Get the position finder entry
        /// </summary>
        /// <param name="updateHelper">Document structure for updates</param>
        /// <param name="id">Id of entry</param>
        /// <param name="name">Name for updated entries</param>
        /// <returns></returns>
        private static PositionFinderEntry GetPositionFinderEntry(DocumentStructure updateHelper, long id, string name)
        {
            // The lookup is by id only. A stored entry with this id is reused whatever its name,
            // and the name parameter matters only when no entry exists.
            if (updateHelper.TBConnection.PositionFinder.Contains(id))
            {
                return updateHelper.TBConnection.PositionFinder[id];
            }

            // The new entry gets the connection, id and name but is not yet in the collection.
            // CreateOrUpdatePositionFinderEntry adds it later, after the caller has filled in its
            // settings.
            return new PositionFinderEntry(updateHelper.TBConnection, id, name);
        }
    }
}
