/*
 * Extends the voltage domain table EL_VOLTAGE_TBD with display colour columns and
 * nominal/operation flag columns, and fills them from fixed maps keyed by row ID. AddColorColumns
 * adds DISPLAY_COLOR and DISPLAY_COLOR_DECIMAL, then runs InsertOrUpdateColorValues.
 * AddIsNominalAndOperationColumns adds IS_NOMINAL and IS_OPERATION, then runs
 * InsertOrUpdateNominalAndOpertaionValues. The fill methods read every row, match it on its ID
 * column and write it back through DBTable.UpdateRow. The columns must exist before a fill runs,
 * since fills address them by name, and a failed fill is reported as an error message instead of
 * being thrown.
 */
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.API.Functions;

namespace BELDERIX.IM.CH.Electric.DataModel
{
    internal static class HandleVoltageDomain
    {
        /// <summary>
        /// Domain table name shared by every method here; all columns below are added to and read
        /// from this table.
        /// </summary>
        private const string VOLTAGEDOMAINNAME = "EL_VOLTAGE_TBD";

        /// <summary>
        /// Column creation comes before the colour fill because UpdateColorValues reads and writes
        /// DISPLAY_COLOR and DISPLAY_COLOR_DECIMAL by name.
        /// </summary>
        internal static void AddColorColumns(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }

            var voltageTable = new DBTable(updateHelper.Connection, VOLTAGEDOMAINNAME);

            if (voltageTable == null)
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, Properties.Resources.DmUpPlugInErrorVoltageTableNotFound);
                return;
            }
            updateHelper.AddColumn(VOLTAGEDOMAINNAME, "DISPLAY_COLOR", DataType.Text, 20, 0);
            updateHelper.AddColumn(VOLTAGEDOMAINNAME, "DISPLAY_COLOR_DECIMAL", DataType.Long, 20, 0);
            InsertOrUpdateColorValues(updateHelper);
        }

        /// <summary>
        /// Same pattern for the flag columns: both are added as Long with size 1 before the fill
        /// runs, because UpdateIsValues writes them by name.
        /// </summary>
        internal static void AddIsNominalAndOperationColumns(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }

            var voltageTable = new DBTable(updateHelper.Connection, VOLTAGEDOMAINNAME);

            if (voltageTable == null)
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, Properties.Resources.DmUpPlugInErrorVoltageTableNotFound);
                return;
            }
            updateHelper.AddColumn(VOLTAGEDOMAINNAME, "IS_NOMINAL", DataType.Long, 1, 0, true, 0);
            updateHelper.AddColumn(VOLTAGEDOMAINNAME, "IS_OPERATION", DataType.Long, 1, 0, true, 0);
            InsertOrUpdateNominalAndOpertaionValues(updateHelper);
        }

        /// <summary>
        /// Can also be called on its own, provided both colour columns already exist. A null helper
        /// throws, and a failed update is reported as an error message.
        /// </summary>
        internal static void InsertOrUpdateColorValues(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }

            var voltageTable = new DBTable(updateHelper.Connection, VOLTAGEDOMAINNAME);
            if (voltageTable == null)
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, Properties.Resources.DmUpPlugInErrorVoltageTableNotFound);
                return;
            }

            // Maps a row ID to its hex colour string; rows whose ID is missing here are never
            // coloured. Keys must stay unique, because the collection initializer calls Add and a
            // repeated key throws while the map is built.
            Dictionary<long, string> updateList = new ()
            {
                { 1, "#000000"},
                { 2, "#00FFFF"},
                { 5, "#FFCC00"},
                { 16, "#00FFFF"},
                { 17, "#00FFFF"},
                { 18, "#00FFFF"},
                { 20, "#00FFFF"},
                { 33, "#FF0000"},
                { 39, "#FF0000"},
                { 57, "#ADAA9C"},
                { 61, "#00FF00"},
                { 62, "#808000"},
                { 63, "#800000"},
                { 68, "#FF0000"},
                { 73, "#FF0000"},
                { 76, "#FF00FF"},
                { 79, "#0000FF"},
                { 82, "#FF00FF"},
                { 83, "#ADAA9C"},
                { 10000, "#000000"},
                { 10001, "#000000"}
            };

            if (!UpdateColorValues(voltageTable, updateList))
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, Properties.Resources.DmUpPlugInErrorVoltageColorNotUpdate);
            }
        }

        /// <summary>
        /// Fills colours only where DISPLAY_COLOR is still null, so values set earlier, by hand or
        /// by a previous run, are kept. Example: a row with ID 33 and a null DISPLAY_COLOR gets
        /// "#FF0000" plus the long value ColorHelper.GetColorLongValue returns for it; a row with
        /// ID 3 is not in the map and is left alone; a row with ID 33 that already has a colour is
        /// also left alone. Any exception ends the loop and returns false, and rows already passed
        /// to UpdateRow are not undone here.
        /// </summary>
        private static bool UpdateColorValues(DBTable voltageTable, Dictionary<long, string> updateList)
        {
            try
            {
                foreach (Row row in voltageTable.GetRows())
                {
                    // A foreach iteration variable cannot be passed by ref, so the row is copied
                    // into a local for UpdateRow(ref item).
                    var item = row;
                    // The && short-circuits, so the ID lookup in the map only runs for rows that
                    // have no colour yet.
                    if (item.Attributes["DISPLAY_COLOR"].IsDBNull && updateList.ContainsKey(item.Attributes["ID"].ValueLong))
                    {
                        var color = updateList[item.Attributes["ID"].ValueLong];
                        item.Attributes["DISPLAY_COLOR"].Value = color;
                        item.Attributes["DISPLAY_COLOR_DECIMAL"].Value = ColorHelper.GetColorLongValue(color);
                        voltageTable.UpdateRow(ref item);
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the IS_NOMINAL pass before the IS_OPERATION pass. The two passes are independent: a
        /// failure in the first still lets the second run, and each failure sends its own error
        /// message.
        /// </summary>
        internal static void InsertOrUpdateNominalAndOpertaionValues(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }

            var voltageTable = new DBTable(updateHelper.Connection, VOLTAGEDOMAINNAME);
            if (voltageTable == null)
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, Properties.Resources.DmUpPlugInErrorVoltageTableNotFound);
                return;
            }

            if (!UpdateIsValues(voltageTable, GetIsNominalList(), "IS_NOMINAL"))
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, Properties.Resources.DmUpPlugInErrorVoltageColorNotUpdate);
            }
            if (!UpdateIsValues(voltageTable, GetIsOperationList(), "IS_OPERATION"))
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, Properties.Resources.DmUpPlugInErrorVoltageColorNotUpdate);
            }
        }

        /// <summary>
        /// Unlike the colour fill, this overwrites the flag on every row whose ID is in the map,
        /// whatever its current value, so a rerun resets values changed since. Example with the
        /// lists below: ID 17 gets IS_NOMINAL 0 and IS_OPERATION 1, ID 61 gets 1 and 1, and an ID
        /// absent from the maps, such as 85, is not written. Any exception stops the pass and
        /// returns false.
        /// </summary>
        private static bool UpdateIsValues(DBTable voltageTable, Dictionary<long, long> updateList, string attributName)
        {
            try
            {
                foreach (Row row in voltageTable.GetRows())
                {
                    var item = row;
                    if (updateList.ContainsKey(item.Attributes["ID"].ValueLong))
                    {
                        item.Attributes[attributName].Value = updateList[item.Attributes["ID"].ValueLong];
                        voltageTable.UpdateRow(ref item);
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// IS_NOMINAL value per voltage ID: 1 for IDs 1–5, 61–63, 7000–7004, 10000 and 10001, and 0
        /// for the other listed IDs. Some IDs here, such as 3, have a flag but no entry in the
        /// colour map.
        /// </summary>
        private static Dictionary<long, long> GetIsNominalList()
        {
            return new()
            {
                { 1, 1 },
                { 2, 1 },
                { 3, 1 },
                { 4, 1 },
                { 5, 1 },
                { 6, 0 },
                { 7, 0 },
                { 8, 0 },
                { 9, 0 },
                { 10, 0 },
                { 11, 0 },
                { 12, 0 },
                { 13, 0 },
                { 14, 0 },
                { 15, 0 },
                { 16, 0 },
                { 17, 0 },
                { 18, 0 },
                { 19, 0 },
                { 20, 0 },
                { 21, 0 },
                { 22, 0 },
                { 23, 0 },
                { 24, 0 },
                { 25, 0 },
                { 26, 0 },
                { 27, 0 },
                { 28, 0 },
                { 29, 0 },
                { 30, 0 },
                { 31, 0 },
                { 32, 0 },
                { 33, 0 },
                { 34, 0 },
                { 35, 0 },
                { 36, 0 },
                { 37, 0 },
                { 38, 0 },
                { 39, 0 },
                { 40, 0 },
                { 41, 0 },
                { 42, 0 },
                { 43, 0 },
                { 44, 0 },
                { 45, 0 },
                { 46, 0 },
                { 47, 0 },
                { 48, 0 },
                { 49, 0 },
                { 50, 0 },
                { 51, 0 },
                { 52, 0 },
                { 53, 0 },
                { 54, 0 },
                { 55, 0 },
                { 56, 0 },
                { 57, 0 },
                { 58, 0 },
                { 59, 0 },
                { 60, 0 },
                { 61, 1 },
                { 62, 1 },
                { 63, 1 },
                { 64, 0 },
                { 65, 0 },
                { 66, 0 },
                { 67, 0 },
                { 68, 0 },
                { 69, 0 },
                { 70, 0 },
                { 71, 0 },
                { 72, 0 },
                { 73, 0 },
                { 74, 0 },
                { 75, 0 },
                { 76, 0 },
                { 77, 0 },
                { 78, 0 },
                { 79, 0 },
                { 80, 0 },
                { 81, 0 },
                { 82, 0 },
                { 83, 0 },
                { 84, 0 },
                { 7000, 1 },
                { 7001, 1 },
                { 7002, 1 },
                { 7003, 1 },
                { 7004, 1 },
                { 7005, 0 },
                { 10000, 1 },
                { 10001, 1 },
            };                }

        /// <summary>
        /// IS_OPERATION value per voltage ID: 1 for IDs 1, 17, 20, 61–84 and every listed ID from
        /// 7000 up, and 0 for the rest. It lists the same IDs as GetIsNominalList, so every row
        /// matched by one pass is matched by the other.
        /// </summary>
        private static Dictionary<long, long> GetIsOperationList()
        {
            return new()
            {
                { 1, 1 },
                { 2, 0 },
                { 3, 0 },
                { 4, 0 },
                { 5, 0 },
                { 6, 0 },
                { 7, 0 },
                { 8, 0 },
                { 9, 0 },
                { 10, 0 },
                { 11, 0 },
                { 12, 0 },
                { 13, 0 },
                { 14, 0 },
                { 15, 0 },
                { 16, 0 },
                { 17, 1 },
                { 18, 0 },
                { 19, 0 },
                { 20, 1 },
                { 21, 0 },
                { 22, 0 },
                { 23, 0 },
                { 24, 0 },
                { 25, 0 },
                { 26, 0 },
                { 27, 0 },
                { 28, 0 },
                { 29, 0 },
                { 30, 0 },
                { 31, 0 },
                { 32, 0 },
                { 33, 0 },
                { 34, 0 },
                { 35, 0 },
                { 36, 0 },
                { 37, 0 },
                { 38, 0 },
                { 39, 0 },
                { 40, 0 },
                { 41, 0 },
                { 42, 0 },
                { 43, 0 },
                { 44, 0 },
                { 45, 0 },
                { 46, 0 },
                { 47, 0 },
                { 48, 0 },
                { 49, 0 },
                { 50, 0 },
                { 51, 0 },
                { 52, 0 },
                { 53, 0 },
                { 54, 0 },
                { 55, 0 },
                { 56, 0 },
                { 57, 0 },
                { 58, 0 },
                { 59, 0 },
                { 60, 0 },
                { 61, 1 },
                { 62, 1 },
                { 63, 1 },
                { 64, 1 },
                { 65, 1 },
                { 66, 1 },
                { 67, 1 },
                { 68, 1 },
                { 69, 1 },
                { 70, 1 },
                { 71, 1 },
                { 72, 1 },
                { 73, 1 },
                { 74, 1 },
                { 75, 1 },
                { 76, 1 },
                { 77, 1 },
                { 78, 1 },
                { 79, 1 },
                { 80, 1 },
                { 81, 1 },
                { 82, 1 },
                { 83, 1 },
                { 84, 1 },
                { 7000, 1 },
                { 7001, 1 },
                { 7002, 1 },
                { 7003, 1 },
                { 7004, 1 },
                { 7005, 1 },
                { 10000, 1 },
                { 10001, 1 },
            };
        }
    }
}
