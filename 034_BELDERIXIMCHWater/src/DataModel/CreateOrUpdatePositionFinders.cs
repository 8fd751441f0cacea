/*
 * Registers ten position finder entries in the connection's position finder collection, each under
 * a fixed numeric Id. Every entry goes through the same three steps. GetPositionFinderEntry
 * fetches the stored entry for the Id or builds a new one, fixed SQL and resource texts then
 * overwrite its properties, and CreateOrUpdatePositionFinderEntry updates the stored entry or adds
 * the new one. Entries are found by Id, so running the update again rewrites the same ten entries
 * instead of adding copies. Six entries pick a pressure zone and then an object, two let the user
 * type a name or number, and two pick a street and then a house number.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.Water.Properties;

namespace BELDERIX.IM.CH.Water.DataModel
{
    /// <summary>
    /// Erzeugt oder aktualisiert die Positionsfinder
    /// </summary>
    internal static class CreateOrUpdatePositionFinders
    {
        /// <summary>
        /// Erzeugt oder aktualisiert die Positionsfinder
        /// </summary>
        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            // A null helper would fail at the first TBConnection access inside
            // GetPositionFinderEntry, so it is rejected up front with the parameter name.
            if (updateHelper == null)
                throw new ArgumentNullException("updateHelper");

            // ###########################################
            // Druckzone - Brunnen
            // ###########################################
            PositionFinderEntry existingPosFinderEntry1 = GetPositionFinderEntry(updateHelper, 5000, Resources.PositionFinderPrintZoneFountain);

            // The name passed to GetPositionFinderEntry only reaches entries built new. Setting
            // Name here also gives an entry already stored under Id 5000 the current resource
            // text. Because entries are keyed by Id, changing the Id passed above would create a
            // second entry rather than update this one.
            existingPosFinderEntry1.Name = Resources.PositionFinderPrintZoneFountain;

            existingPosFinderEntry1.StatementTitle1 = Resources.PositionFinderPrintZone;
            // The first list offers every pressure zone, sorted by its display text. Each row is
            // FID followed by the text NAME_NUMBER.
            existingPosFinderEntry1.SelectStatement1 = "select FID, NAME_NUMBER from WA_AD_PRESSUREZONE order by NAME_NUMBER";

            existingPosFinderEntry1.StatementTitle2 = Resources.PositionFinderStatementTitle;
            // The second list is filtered by the pressure zone picked in the first list. {0} is
            // compared with FID_PRESSUREZONE, so it carries the FID column of the first statement.
            // Example: picking the zone whose FID is 17 lists only fountains with FID_PRESSUREZONE
            // 17.
            existingPosFinderEntry1.SelectStatement2 = "select FID, NAME_NUMBER from WA_V_POS_FOUNTAIN where FID_PRESSUREZONE = {0} order by NAME_NUMBER";
            // {1} is compared with the view's FID, so it carries the FID of the row picked in the
            // second list. The statement returns that object's GEOM. Both statements read
            // WA_V_POS_FOUNTAIN, so the FID shown in the list and the FID looked up here refer to
            // the same rows.
            existingPosFinderEntry1.GeometryStatement2 = "select GEOM from WA_V_POS_FOUNTAIN where FID = {1}";

            // InputSelecting matches the two select statements above: both steps are picked from
            // lists. The InputTyping entries further down use TableName and InputColumn1 instead
            // of statements.
            existingPosFinderEntry1.GuiType = PositionFinderEntry.GUITypeEnum.InputSelecting;
            // Priority is 0 for all ten entries in this method.
            existingPosFinderEntry1.Priority = 0;
            
            // Both steps use Id input, which fits placeholders that are compared with FID columns
            // rather than with the NAME_NUMBER text.
            existingPosFinderEntry1.InputType1 = PositionFinderEntry.InputType.Id;
            existingPosFinderEntry1.InputType2 = PositionFinderEntry.InputType.Id;

            // Must come after all properties are set. For a stored entry this calls Update, for a
            // new one it adds it to the collection, and in both cases the values assigned above
            // are what the call passes on.
            CreateOrUpdatePositionFinderEntry(updateHelper, existingPosFinderEntry1);

            // ###########################################
            // Druckzone - Förderanlage
            // ###########################################
            PositionFinderEntry existingPosFinderEntry2 = GetPositionFinderEntry(updateHelper, 5001, Resources.PositionFinderPrintZoneConveyorSystem);

            // Same pattern as the fountain entry under Id 5000. Only the view of the second step
            // changes.
            existingPosFinderEntry2.Name = Resources.PositionFinderPrintZoneConveyorSystem;

            existingPosFinderEntry2.StatementTitle1 = Resources.PositionFinderPrintZone;
            existingPosFinderEntry2.SelectStatement1 = "select FID, NAME_NUMBER from WA_AD_PRESSUREZONE order by NAME_NUMBER";

            existingPosFinderEntry2.StatementTitle2 = Resources.PositionFinderStatementTitle;
            // Pumps are filtered by the same pressure zone FID as in the first entry, now from
            // WA_V_POS_PUMP.
            existingPosFinderEntry2.SelectStatement2 = "select FID, NAME_NUMBER from WA_V_POS_PUMP where FID_PRESSUREZONE = {0} order by NAME_NUMBER";
            // Must query the same view as SelectStatement2, so that the FID placed in {1} is a row
            // of that view.
            existingPosFinderEntry2.GeometryStatement2 = "select GEOM from WA_V_POS_PUMP where FID = {1}";

            existingPosFinderEntry2.GuiType = PositionFinderEntry.GUITypeEnum.InputSelecting;
            existingPosFinderEntry2.Priority = 0;

            existingPosFinderEntry2.InputType1 = PositionFinderEntry.InputType.Id;
            existingPosFinderEntry2.InputType2 = PositionFinderEntry.InputType.Id;

            CreateOrUpdatePositionFinderEntry(updateHelper, existingPosFinderEntry2);
            
            // ###########################################
            // Druckzone - Hydrant
            // ###########################################
            PositionFinderEntry existingPosFinderEntry3 = GetPositionFinderEntry(updateHelper, 5002, Resources.PositionFinderPrintZoneHydrant);

            existingPosFinderEntry3.Name = Resources.PositionFinderPrintZoneHydrant;

            existingPosFinderEntry3.StatementTitle1 = Resources.PositionFinderPrintZone;
            existingPosFinderEntry3.SelectStatement1 = "select FID, NAME_NUMBER from WA_AD_PRESSUREZONE order by NAME_NUMBER";

            existingPosFinderEntry3.StatementTitle2 = Resources.PositionFinderStatementTitle;
            // Hydrants are listed per pressure zone from WA_V_POS_HYDRANT. The typing entry under
            // Id 5100 reads the same view by NAME_NUMBER.
            existingPosFinderEntry3.SelectStatement2 = "select FID, NAME_NUMBER from WA_V_POS_HYDRANT where FID_PRESSUREZONE = {0} order by NAME_NUMBER";
            existingPosFinderEntry3.GeometryStatement2 = "select GEOM from WA_V_POS_HYDRANT where FID = {1}";

            existingPosFinderEntry3.GuiType = PositionFinderEntry.GUITypeEnum.InputSelecting;
            existingPosFinderEntry3.Priority = 0;

            existingPosFinderEntry3.InputType1 = PositionFinderEntry.InputType.Id;
            existingPosFinderEntry3.InputType2 = PositionFinderEntry.InputType.Id;

            CreateOrUpdatePositionFinderEntry(updateHelper, existingPosFinderEntry3);
            
            // ###########################################
            // Druckzone - Sonderbauwerk
            // ###########################################
            PositionFinderEntry existingPosFinderEntry4 = GetPositionFinderEntry(updateHelper, 5003, Resources.PositionFinderPrintZoneSpecialSite);

            existingPosFinderEntry4.Name = Resources.PositionFinderPrintZoneSpecialSite;

            existingPosFinderEntry4.StatementTitle1 = Resources.PositionFinderPrintZone;
            existingPosFinderEntry4.SelectStatement1 = "select FID, NAME_NUMBER from WA_AD_PRESSUREZONE order by NAME_NUMBER";

            existingPosFinderEntry4.StatementTitle2 = Resources.PositionFinderStatementTitle;
            // WA_V_POS_SITE serves this zone entry and also the street entry under Id 5201.
            existingPosFinderEntry4.SelectStatement2 = "select FID, NAME_NUMBER from WA_V_POS_SITE where FID_PRESSUREZONE = {0} order by NAME_NUMBER";
            existingPosFinderEntry4.GeometryStatement2 = "select GEOM from WA_V_POS_SITE where FID = {1}";

            existingPosFinderEntry4.GuiType = PositionFinderEntry.GUITypeEnum.InputSelecting;
            existingPosFinderEntry4.Priority = 0;

            existingPosFinderEntry4.InputType1 = PositionFinderEntry.InputType.Id;
            existingPosFinderEntry4.InputType2 = PositionFinderEntry.InputType.Id;

            CreateOrUpdatePositionFinderEntry(updateHelper, existingPosFinderEntry4);
            
            // ###########################################
            // Druckzone - Behälter
            // ###########################################
            PositionFinderEntry existingPosFinderEntry5 = GetPositionFinderEntry(updateHelper, 5004, Resources.PositionFinderReservoir);

            // The Id 5004 entry takes its name from the resource PositionFinderReservoir, both
            // when it is built and when Name is set here.
            existingPosFinderEntry5.Name = Resources.PositionFinderReservoir;

            existingPosFinderEntry5.StatementTitle1 = Resources.PositionFinderPrintZone;
            existingPosFinderEntry5.SelectStatement1 = "select FID, NAME_NUMBER from WA_AD_PRESSUREZONE order by NAME_NUMBER";

            existingPosFinderEntry5.StatementTitle2 = Resources.PositionFinderStatementTitle;
            existingPosFinderEntry5.SelectStatement2 = "select FID, NAME_NUMBER from WA_V_POS_RESERVOIR where FID_PRESSUREZONE = {0} order by NAME_NUMBER";
            existingPosFinderEntry5.GeometryStatement2 = "select GEOM from WA_V_POS_RESERVOIR where FID = {1}";

            existingPosFinderEntry5.GuiType = PositionFinderEntry.GUITypeEnum.InputSelecting;
            existingPosFinderEntry5.Priority = 0;

            existingPosFinderEntry5.InputType1 = PositionFinderEntry.InputType.Id;
            existingPosFinderEntry5.InputType2 = PositionFinderEntry.InputType.Id;

            CreateOrUpdatePositionFinderEntry(updateHelper, existingPosFinderEntry5);

            // ###########################################
            // Druckzone - Wassergewinnungsanlage
            // ###########################################
            PositionFinderEntry existingPosFinderEntry6 = GetPositionFinderEntry(updateHelper, 5005, Resources.PositionFinderPrintZoneWaterRecoveryPlant);

            existingPosFinderEntry6.Name = Resources.PositionFinderPrintZoneWaterRecoveryPlant;

            existingPosFinderEntry6.StatementTitle1 = Resources.PositionFinderPrintZone;
            existingPosFinderEntry6.SelectStatement1 = "select FID, NAME_NUMBER from WA_AD_PRESSUREZONE order by NAME_NUMBER";

            existingPosFinderEntry6.StatementTitle2 = Resources.PositionFinderStatementTitle;
            // Water recovery plants are read from WA_V_POS_SOURCE, with the same zone filter.
            existingPosFinderEntry6.SelectStatement2 = "select FID, NAME_NUMBER from WA_V_POS_SOURCE where FID_PRESSUREZONE = {0} order by NAME_NUMBER";
            existingPosFinderEntry6.GeometryStatement2 = "select GEOM from WA_V_POS_SOURCE where FID = {1}";

            existingPosFinderEntry6.GuiType = PositionFinderEntry.GUITypeEnum.InputSelecting;
            existingPosFinderEntry6.Priority = 0;

            existingPosFinderEntry6.InputType1 = PositionFinderEntry.InputType.Id;
            existingPosFinderEntry6.InputType2 = PositionFinderEntry.InputType.Id;

            CreateOrUpdatePositionFinderEntry(updateHelper, existingPosFinderEntry6);

            // ###########################################
            // Name/Nummer - Hydrant
            // ###########################################
            PositionFinderEntry existingPosFinderEntry7 = GetPositionFinderEntry(updateHelper, 5100, Resources.PositionFinderNameHydrant);

            existingPosFinderEntry7.Name = Resources.PositionFinderNameHydrant;
            // Typing entries get no select statements. Instead the finder is given the table, its
            // key column, its geometry column and the column that holds the typed value.
            existingPosFinderEntry7.TableName = "WA_V_POS_HYDRANT";
            existingPosFinderEntry7.PrimaryKeyColumn = "FID";
            existingPosFinderEntry7.GeometryColumn = "GEOM";
            existingPosFinderEntry7.InputColumn1 = "NAME_NUMBER";

            // Only one step is configured here, so only the first statement title is set.
            existingPosFinderEntry7.StatementTitle1 = Resources.PositionFinderStatementTitle;

            // InputTyping has the user enter the NAME_NUMBER value instead of picking it from a
            // list.
            existingPosFinderEntry7.GuiType = PositionFinderEntry.GUITypeEnum.InputTyping;
            existingPosFinderEntry7.Priority = 0;
            CreateOrUpdatePositionFinderEntry(updateHelper, existingPosFinderEntry7);

            // ###########################################
            // Name/Nummer - Schaden
            // ###########################################
            PositionFinderEntry existingPosFinderEntry7A = GetPositionFinderEntry(updateHelper, 5101, Resources.PositionFinderNameDamage);

            existingPosFinderEntry7A.Name = Resources.PositionFinderNameDamage;
            // Unlike the other entries, this one reads the table WA_PI_DAMAGE directly rather than
            // a WA_V_POS view. It uses the same FID, GEOM and NAME_NUMBER columns.
            existingPosFinderEntry7A.TableName = "WA_PI_DAMAGE";
            existingPosFinderEntry7A.PrimaryKeyColumn = "FID";
            existingPosFinderEntry7A.GeometryColumn = "GEOM";
            existingPosFinderEntry7A.InputColumn1 = "NAME_NUMBER";

            existingPosFinderEntry7A.StatementTitle1 = Resources.PositionFinderStatementTitle;

            existingPosFinderEntry7A.GuiType = PositionFinderEntry.GUITypeEnum.InputTyping;
            existingPosFinderEntry7A.Priority = 0;
            CreateOrUpdatePositionFinderEntry(updateHelper, existingPosFinderEntry7A);

            // ###########################################
            // Strasse - Hausanschluss
            // ###########################################
            PositionFinderEntry existingPosFinderEntry8 = GetPositionFinderEntry(updateHelper, 5200, Resources.PositionFinderStreetHouseConnection);

            existingPosFinderEntry8.Name = Resources.PositionFinderStreetHouseConnection;

            existingPosFinderEntry8.StatementTitle1 = Resources.PositionFinderStreetHouseConnectionStatementStreet;
            // Only streets with at least one house connection are listed, because the subquery
            // limits FID to the FID_LOCATION values present in WA_V_POS_HOUSE_CONN. A street
            // without connections would otherwise lead to an empty second list.
            existingPosFinderEntry8.SelectStatement1 = "select FID, NAME_NUMBER from WA_AD_LOCATION where FID in (select distinct FID_LOCATION from WA_V_POS_HOUSE_CONN) order by NAME_NUMBER";

            existingPosFinderEntry8.StatementTitle2 = Resources.PositionFinderStreetHouseConnectionStatementHouseNumber;
            // The display text joins the house number and its supplement with a space. replace
            // turns a supplement S into ' ' || S, so HOUSE_NUMBER 12 with HOUSE_SUPPLEMENT 'a' is
            // shown as '12 a'. Rows are sorted by HOUSE_NUMBER only, and the street FID from the
            // first list arrives as {0}.
            existingPosFinderEntry8.SelectStatement2 = "select FID, HOUSE_NUMBER || replace(coalesce(HOUSE_SUPPLEMENT, ''), HOUSE_SUPPLEMENT, ' ' || HOUSE_SUPPLEMENT) from WA_V_POS_HOUSE_CONN where FID_LOCATION = {0} order by HOUSE_NUMBER";
            // The FID of the picked house connection arrives as {1} and selects its geometry.
            existingPosFinderEntry8.GeometryStatement2 = "select GEOM from WA_V_POS_HOUSE_CONN where FID = {1}";

            existingPosFinderEntry8.GuiType = PositionFinderEntry.GUITypeEnum.InputSelecting;
            existingPosFinderEntry8.Priority = 0;

            existingPosFinderEntry8.InputType1 = PositionFinderEntry.InputType.Id;
            existingPosFinderEntry8.InputType2 = PositionFinderEntry.InputType.Id;

            CreateOrUpdatePositionFinderEntry(updateHelper, existingPosFinderEntry8);

            // ###########################################
            // Strasse - Sonderbauwerk
            // ###########################################
            PositionFinderEntry existingPosFinderEntry9 = GetPositionFinderEntry(updateHelper, 5201, Resources.PositionFinderStreetSpecialBuilding);

            existingPosFinderEntry9.Name = Resources.PositionFinderStreetSpecialBuilding;

            existingPosFinderEntry9.StatementTitle1 = Resources.PositionFinderStreetSpecialBuildingStatementStreet;
            // Uses the same street filter as Id 5200, but against WA_V_POS_SITE, so only streets
            // that hold a special building appear.
            existingPosFinderEntry9.SelectStatement1 = "select FID, NAME_NUMBER from WA_AD_LOCATION where FID in (select distinct FID_LOCATION from WA_V_POS_SITE) order by NAME_NUMBER";

            existingPosFinderEntry9.StatementTitle2 = Resources.PositionFinderStreetSpecialBuildingStatementHouseNumber;
            // Uses the same house number formatting as the house connection entry, here for
            // special buildings on the chosen street.
            existingPosFinderEntry9.SelectStatement2 = "select FID, HOUSE_NUMBER || replace(coalesce(HOUSE_SUPPLEMENT, ''), HOUSE_SUPPLEMENT, ' ' || HOUSE_SUPPLEMENT) from WA_V_POS_SITE where FID_LOCATION = {0} order by HOUSE_NUMBER";
            existingPosFinderEntry9.GeometryStatement2 = "select GEOM from WA_V_POS_SITE where FID = {1}";

            existingPosFinderEntry9.GuiType = PositionFinderEntry.GUITypeEnum.InputSelecting;
            existingPosFinderEntry9.Priority = 0;

            existingPosFinderEntry9.InputType1 = PositionFinderEntry.InputType.Id;
            existingPosFinderEntry9.InputType2 = PositionFinderEntry.InputType.Id;
            
            // This is the last of the ten entries. All of them are built and stored in the order
            // written.
            CreateOrUpdatePositionFinderEntry(updateHelper, existingPosFinderEntry9);
        }

        /// <summary>
        /// Führt die Erstellung oder Aktualisierung eines vorhandenen Positionsfinders durch
        /// </summary>
        /// <param name="updateHelper">Der Elementverwaltung des Updatemanagers</param>
        /// <param name="posfinderentry">Der Positionsfinder aus der Sicht dbo</param>
        private static void CreateOrUpdatePositionFinderEntry(DocumentStructure updateHelper, PositionFinderEntry posfinderentry)
        {
            // Contains with the entry object decides between update and insert. It holds for an
            // entry that GetPositionFinderEntry took from the collection and not for one it just
            // created, so each Id ends up stored once.
            if (updateHelper.TBConnection.PositionFinder.Contains(posfinderentry))
                posfinderentry.Update();
            else
                updateHelper.TBConnection.PositionFinder.Add(posfinderentry);
        }

        /// <summary>
        /// Liefert ein Positionsfinder mit der entsprechenden Id
        /// </summary>
        private static PositionFinderEntry GetPositionFinderEntry(DocumentStructure updateHelper, long Id, string name)
        {
            // The lookup is by Id, not by name, so an entry whose name changed is still found and
            // reused. A new entry is bound to the connection but stays out of the collection until
            // CreateOrUpdatePositionFinderEntry adds it.
            if (updateHelper.TBConnection.PositionFinder.Contains(Id))
                return updateHelper.TBConnection.PositionFinder[Id];
            else
                return new PositionFinderEntry(updateHelper.TBConnection, Id, name);
        }
    }
}
