/*
 * Seeds six named display entries into EL_ECS_DISPLAY, each with four parameter rows in
 * EL_ECS_DISPLAY_DEF. Insert starts the two static id counters from the GetMaxId values of both
 * tables. It then calls AddDisplayDefinition once per entry. That method inserts the display row
 * and passes its id to AddDefinition, which writes the OFFSET_GROUP, OFFSET_OBJECT, MAX and
 * SCALE_FACTOR rows through the two AddDefinitionRow overloads. Because the counters are static
 * and shared, Insert must set them before any row is added, or new ids would not follow the
 * existing ones.
 */
namespace BELDERIX.IM.CH.Electric.ExternalCrossSection.DataModel
{
    using Autodesk.Map.IM.Update;
    using BELDERIX.IM.API.Data;
    using BELDERIX.IM.CH.Electric.ExternalCrossSection.DbTables;
    using BELDERIX.IM.CH.Electric.ExternalCrossSection.Properties;
    using System;
    using Autodesk.Map.IM.Data;

    internal static class EcsDisplayEntrys
    {
        /// <summary>
        /// Parameter names written to ParamName; every display gets one row per name, in the order
        /// AddDefinition writes them.
        /// </summary>
        private const string OffsetGroup = "OFFSET_GROUP";
        private const string OffsetObject = "OFFSET_OBJECT";
        private const string Max = "MAX";
        private const string ScaleFactor = "SCALE_FACTOR";
        /// <summary>
        /// Stamped into UserCreated on every display and definition row this class inserts.
        /// </summary>
        private const string UsercreatedIM = "BELDERIX AG";
        /// <summary>
        /// Last display id handed out; it is advanced before each insert, so it always holds the id
        /// of the newest display row.
        /// </summary>
        private static long tableDisplayId;
        /// <summary>
        /// Last definition id handed out, shared across all displays; each display consumes four
        /// values.
        /// </summary>
        private static long tableDisplayDefId;

        internal static void Insert(DocumentStructure updateHelper)
        {
            Autodesk.Map.IM.Data.DBTable tableElecEcsDisplay = DbTableFactory.GetFactory(updateHelper.TBConnection).GetTable("EL_ECS_DISPLAY");
            Autodesk.Map.IM.Data.DBTable tableElecEcsDisplayDef = DbTableFactory.GetFactory(updateHelper.TBConnection).GetTable("EL_ECS_DISPLAY_DEF");
            // Example: if the counters start at 3 and 10, the six displays get ids 4 to 9 and
            // their 24 definition rows get ids 11 to 34.
            tableDisplayId = ElEcsDisplay.GetMaxId(updateHelper.TBConnection);
            tableDisplayDefId = ElEcsDisplayDef.GetMaxId(updateHelper.TBConnection);
            // The numbers after the name are the OFFSET_GROUP, MAX and SCALE_FACTOR values; every
            // entry here uses scale factor 1.5.
            AddDisplayDefinition(tableElecEcsDisplay, tableElecEcsDisplayDef, Resources.EcsDisplayEntrys_8_x_5_6, 14d, 12d, 1.5d);
            AddDisplayDefinition(tableElecEcsDisplay, tableElecEcsDisplayDef, Resources.EcsDisplayEntrys_10_0_x_5_6, 14d, 12d, 1.5d);
            AddDisplayDefinition(tableElecEcsDisplay, tableElecEcsDisplayDef, Resources.EcsDisplayEntrys_8_0_x_6_8, 17d, 10d, 1.5d);
            AddDisplayDefinition(tableElecEcsDisplay, tableElecEcsDisplayDef, Resources.EcsDisplayEntrys_8_0_x_8_0, 20d, 9d, 1.5d);
            AddDisplayDefinition(tableElecEcsDisplay, tableElecEcsDisplayDef, Resources.EcsDisplayEntrys_10_0_x_8_8, 22d, 8d, 1.5d);
            AddDisplayDefinition(tableElecEcsDisplay, tableElecEcsDisplayDef, Resources.EcsDisplayEntrys_18_0_x_15_0, 40d, 5d, 1.5d);
        }

        private static void AddDisplayDefinition(Autodesk.Map.IM.Data.DBTable tableDisplay, Autodesk.Map.IM.Data.DBTable tableDisplayDef, string name, double offset, double max, double scaleFactor)
        {
            Autodesk.Map.IM.Data.Row row = tableDisplay.CreateRow();
            ElEcsDisplay dataRow = new ElEcsDisplay(row);
            tableDisplayId++;
            dataRow.Id = tableDisplayId;
            dataRow.Name = name;
            dataRow.UserCreated = UsercreatedIM;
            dataRow.DateCreated = DateTime.Now;

            tableDisplay.InsertRow(ref row);

            // Links the four parameter rows to the display through the Id attribute read back from
            // the inserted row.
            AddDefinition(tableDisplayDef, row.Attributes[ElEcsDisplayFields.Id].ValueLong, offset,
                max, scaleFactor);
        }

        private static void AddDefinition(Autodesk.Map.IM.Data.DBTable tableDisplayDef, long displayId, double offset, double max, double scaleFactor)
        {
            AddDefinitionRow(tableDisplayDef, displayId, OffsetGroup, offset);
            // OFFSET_OBJECT is text, so this call resolves to the string overload and stores
            // "DOWN" in ValueChar for every display.
            AddDefinitionRow(tableDisplayDef, displayId, OffsetObject, "DOWN");
            AddDefinitionRow(tableDisplayDef, displayId, Max, max);
            AddDefinitionRow(tableDisplayDef, displayId, ScaleFactor, scaleFactor);
        }

        /// <summary>
        /// Numeric overload: the value goes to ValueNumber and the definition counter advances by
        /// one.
        /// </summary>
        private static void AddDefinitionRow(Autodesk.Map.IM.Data.DBTable tableDisplayDef, long displayId, string paramName, double valueNumber)
        {
            Autodesk.Map.IM.Data.Row row = tableDisplayDef.CreateRow();
            ElEcsDisplayDef dataRow = new ElEcsDisplayDef(row);
            tableDisplayDefId++;
            dataRow.Id = tableDisplayDefId;
            dataRow.IdEcsDisplay = displayId;
            dataRow.ParamName = paramName;
            dataRow.ValueNumber = valueNumber;
            dataRow.UserCreated = UsercreatedIM;
            dataRow.DateCreated = DateTime.Now;

            tableDisplayDef.InsertRow(ref row);
        }

        /// <summary>
        /// Text overload, identical to the numeric one except that the value goes to ValueChar.
        /// </summary>
        private static void AddDefinitionRow(Autodesk.Map.IM.Data.DBTable tableDisplayDef, long displayId, string paramName, string valueChar)
        {
            Autodesk.Map.IM.Data.Row row = tableDisplayDef.CreateRow();
            ElEcsDisplayDef dataRow = new ElEcsDisplayDef(row);
            tableDisplayDefId++;
            dataRow.Id = tableDisplayDefId;
            dataRow.IdEcsDisplay = displayId;
            dataRow.ParamName = paramName;
            dataRow.ValueChar = valueChar;
            dataRow.UserCreated = UsercreatedIM;
            dataRow.DateCreated = DateTime.Now;

            tableDisplayDef.InsertRow(ref row);
        }
    }
}
