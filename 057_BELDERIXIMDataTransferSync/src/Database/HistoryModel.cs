/*
 * Wraps rows of the OI_HISTORY table, which holds GUID strings, and offers static helpers to read,
 * add and rename them on a TBConnection. An instance can only be built around a row that belongs
 * to that table and sits on a TBConnection. The static methods resolve the table through
 * DbTableFactory on every call, so no table reference is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.MetaData;
using BELDERIX.IM.Data.Transfer.Core.Database;

namespace BELDERIX.IM.Data.Transfer.Sync.Database
{
    /// <summary>
    /// Declares the table's columns for the metadata layer: a read-only long ID with a unique
    /// index, and a string GUID.
    /// </summary>
    [Field(name: ATTRIBUTE_ID, fieldType: typeof(long), HasIndex = true, IndexIsUnique = true, IsReadOnly = true)]
    [Field(name: ATTRIBUTE_GUID, fieldType: typeof(string))]
    public sealed class HistoryModel : MetaDataEntry
    {
        public const string TABLE_NAME = "OI_HISTORY";

        public const string ATTRIBUTE_ID = "ID";
        public const string ATTRIBUTE_GUID= "GUID";

        /// <summary>
        /// The wrapped row; the properties read and write its attributes directly, with nothing
        /// cached in this object.
        /// </summary>
        private readonly Row row;

        public long ID => row.Attributes.Get(ATTRIBUTE_ID).ValueLong;
        public string FEATURE_GUID 
        { 
            get => row.Attributes.Get(ATTRIBUTE_GUID).ValueString; 
            set => SetValueToAttribut(ATTRIBUTE_GUID, value); 
        }

        public HistoryModel(Row row)
        {
            if (row == null) throw new ArgumentNullException(nameof(row));

            // The table name check ignores case, so a row from a table named "oi_history" is
            // accepted as well.
            if (!string.Equals(row.Table.Name, TABLE_NAME, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException(string.Format(Properties.Resources.RowNotFoundErrMsg, TABLE_NAME), nameof(row));
            }

            if (!(row.Table.Connection is TBConnection))
            {
                throw new ArgumentException(Properties.Resources.InvalidConnection);
            }
            
            this.row = row;
        }

        private void SetValueToAttribut(string attributName, object value)
        {
            row.Attributes[attributName].Value = value;
        }

        /// <summary>
        /// An iterator: nothing runs until enumeration starts, a null connection gives an empty
        /// sequence, and every row is wrapped in a new instance.
        /// </summary>
        internal static IEnumerable<HistoryModel> GetEntries(TBConnection connection)
        {
            if (connection == null)
            {
                yield break;
            }

            var table = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME);
            foreach (Row row in table.GetRows())
            {
                yield return new HistoryModel(row);
            }
        }

        /// <summary>
        /// A null connection is ignored without error. Otherwise a new row is created, only its
        /// GUID is set (ID is not assigned here), and the row is inserted.
        /// </summary>
        internal static void InsertEntry(TBConnection connection, string guid)
        {
            if (connection == null)
            {
                return;
            }

            var table = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME);
            var row = table.CreateRow();

            row.Attributes.Get(ATTRIBUTE_GUID).Value = guid;
            table.InsertRow(ref row);
        }

        /// <summary>
        /// Only the first row whose GUID value equals oldGuid is changed; if no row matches,
        /// nothing is written.
        /// </summary>
        internal static void UpdateEntry(TBConnection connection, string oldGuid, string newGuid)
        {
            var table = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME);
            var row = table.GetRows().OfType<Row>().FirstOrDefault(item =>
                    item.Attributes.Get(ATTRIBUTE_GUID).Value.Equals(oldGuid));
            if (row != null)
            {
                row.Attributes.Get(ATTRIBUTE_GUID).Value = newGuid;
                table.UpdateRow(ref row);
            }
        }
    }
}
