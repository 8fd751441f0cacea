/*
 * Registers or refreshes five position finder entries on the connection held by the update helper.
 * Four of them search one view each by its NAME_NUMBER column through a combo box with a text box.
 * The fifth chains two combo boxes, first a light type and then a light name. Each entry takes the
 * same path: GetPositionFinderEntry returns the stored entry for its ID or a new one, the caller
 * overwrites the settings shown, and CreateOrUpdatePositionFinderEntry then either calls Update on
 * it or adds it to the connection's PositionFinder collection. Running it again sets these
 * settings back on entries that already exist.
 */
using Autodesk.Map.IM.Update;
using System;

namespace BELDERIX.IM.CH.Electric.DataModel
{
    internal static class CreateOrUpdatePositionFinders
    {
        /// <summary>
        /// Entries are handled one at a time with IDs 7000, 7010, 7020, 7030 and 7031. The ID alone
        /// decides whether an existing entry is reused, so changing an ID here leads to a new
        /// entry, and nothing here removes the old one.
        /// </summary>
        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }

            // The name argument only matters when no entry with ID 7000 exists yet. For an
            // existing entry the next line renames it, so a name changed elsewhere is overwritten.
            var positionFinder = GetPositionFinderEntry(updateHelper, 7000, "Kabine - Name");
            positionFinder.Name = "Kabine - Name";
            positionFinder.TableName = "EL_V_POS_LINK_BOX";
            positionFinder.PrimaryKeyColumn = "FID";
            positionFinder.GeometryColumn = "GEOM";
            positionFinder.InputColumn1 = "NAME_NUMBER";
            positionFinder.StatementTitle1 = "Name";
            positionFinder.GuiType = Autodesk.Map.IM.Data.MetaData.PositionFinderEntry.GUITypeEnum.ComboBoxwithTextBox;
            positionFinder.Priority = 0;
            CreateOrUpdatePositionFinderEntry(updateHelper, positionFinder);

            var positionFinderEntryStation = GetPositionFinderEntry(updateHelper, 7010, "Station - Name");
            positionFinderEntryStation.Name = "Station - Name";
            positionFinderEntryStation.TableName = "EL_V_POS_VAULT";
            positionFinderEntryStation.PrimaryKeyColumn = "FID";
            positionFinderEntryStation.GeometryColumn = "GEOM";
            positionFinderEntryStation.InputColumn1 = "NAME_NUMBER";
            positionFinderEntryStation.StatementTitle1 = "Name";
            positionFinderEntryStation.GuiType = Autodesk.Map.IM.Data.MetaData.PositionFinderEntry.GUITypeEnum.ComboBoxwithTextBox;
            positionFinderEntryStation.Priority = 0;
            CreateOrUpdatePositionFinderEntry(updateHelper, positionFinderEntryStation);

            var positionFinderEntryTransformatorstation = GetPositionFinderEntry(updateHelper, 7020, "Transformatorstation - Name");
            positionFinderEntryTransformatorstation.Name = "Transformatorstation - Name";
            positionFinderEntryTransformatorstation.TableName = "EL_V_POS_TRAFO_STATION";
            positionFinderEntryTransformatorstation.PrimaryKeyColumn = "FID";
            positionFinderEntryTransformatorstation.GeometryColumn = "GEOM";
            positionFinderEntryTransformatorstation.InputColumn1 = "NAME_NUMBER";
            positionFinderEntryTransformatorstation.StatementTitle1 = "Name";
            positionFinderEntryTransformatorstation.GuiType = Autodesk.Map.IM.Data.MetaData.PositionFinderEntry.GUITypeEnum.ComboBoxwithTextBox;
            positionFinderEntryTransformatorstation.Priority = 0;
            CreateOrUpdatePositionFinderEntry(updateHelper, positionFinderEntryTransformatorstation);
            
            var positionFinderEntryLight = GetPositionFinderEntry(updateHelper, 7030, "Beleuchtung - Name");
            positionFinderEntryLight.Name = "Beleuchtung - Name";
            positionFinderEntryLight.TableName = "EL_V_POS_LIGHT";
            positionFinderEntryLight.PrimaryKeyColumn = "FID";
            positionFinderEntryLight.GeometryColumn = "GEOM";
            positionFinderEntryLight.InputColumn1 = "NAME_NUMBER";
            positionFinderEntryLight.StatementTitle1 = "Name";
            positionFinderEntryLight.GuiType = Autodesk.Map.IM.Data.MetaData.PositionFinderEntry.GUITypeEnum.ComboBoxwithTextBox;
            positionFinderEntryLight.Priority = 0;
            CreateOrUpdatePositionFinderEntry(updateHelper, positionFinderEntryLight);

            // Instead of a table and an input column, this entry is driven by two SQL statements,
            // one per combo box, and both inputs are marked InputType Select.
            var positionFinderEntryLightType = GetPositionFinderEntry(updateHelper, 7031, "Beleuchtung - Lichttyp-Name");
            positionFinderEntryLightType.Name = "Beleuchtung - Lichttyp-Name";
            positionFinderEntryLightType.StatementTitle1 = "Lichttyp";
            positionFinderEntryLightType.SelectStatement1 = "select ID, VALUE from EL_LIGHT_TYPE_TBD order BY VALUE";
            positionFinderEntryLightType.StatementTitle2 = "Name";
            // The second list filters lights by ID_LIGHT_TYPE through the {0} placeholder, which
            // matches the ID column returned by the first statement. The geometry lookup below
            // uses {1} against FID, the first column this statement returns.
            positionFinderEntryLightType.SelectStatement2 = "select FID, NAME_NUMBER from EL_V_POS_LIGHT where ID_LIGHT_TYPE = {0} order by NAME_NUMBER";
            positionFinderEntryLightType.GeometryStatement2 = "select GEOM from EL_V_POS_LIGHT where FID = {1}";
            positionFinderEntryLightType.GuiType = Autodesk.Map.IM.Data.MetaData.PositionFinderEntry.GUITypeEnum.ComboBoxes;
            positionFinderEntryLightType.Priority = 0;
            positionFinderEntryLightType.InputType1 = Autodesk.Map.IM.Data.MetaData.PositionFinderEntry.InputType.Select;
            positionFinderEntryLightType.InputType2 = Autodesk.Map.IM.Data.MetaData.PositionFinderEntry.InputType.Select;
            CreateOrUpdatePositionFinderEntry(updateHelper, positionFinderEntryLightType);
        }

        /// <summary>
        /// Decides between calling Update on the entry and adding it to the connection's
        /// PositionFinder collection, depending on whether that collection already contains it. It
        /// is called after all properties are set, so either path receives the final values.
        /// </summary>
        private static void CreateOrUpdatePositionFinderEntry(DocumentStructure updateHelper, Autodesk.Map.IM.Data.MetaData.PositionFinderEntry posfinderentry)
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
        /// Looks up entries by numeric ID only; the name is used solely as a constructor argument
        /// for a new entry. A new entry is not added to the collection here; that is left to
        /// CreateOrUpdatePositionFinderEntry.
        /// </summary>
        private static Autodesk.Map.IM.Data.MetaData.PositionFinderEntry GetPositionFinderEntry(DocumentStructure updateHelper, long id, string name)
        {
            if (updateHelper.TBConnection.PositionFinder.Contains(id))
            {
                return updateHelper.TBConnection.PositionFinder[id];
            }
            return new Autodesk.Map.IM.Data.MetaData.PositionFinderEntry(updateHelper.TBConnection, id, name);
        }
    }
}
