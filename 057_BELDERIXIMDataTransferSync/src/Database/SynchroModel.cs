/*
 * Wraps rows of the OI_SYNCHRO table; each row records one change to a feature: its FID, feature
 * class ID, OID, change type and a hash. The static helpers resolve the table through
 * DbTableFactory on each call to insert, list or delete rows. Every one of them returns with no
 * effect, or with no results, when the connection is null. An instance can only be built around a
 * row from that table on a TBConnection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.MetaData;
using BELDERIX.IM.Data.Transfer.Core.Database;
using BELDERIX.IM.Data.Transfer.Core.Enums;

namespace BELDERIX.IM.Data.Transfer.Sync.Database
{
    /// <summary>
    /// Column declarations: a read-only long ID with a unique index, long FID and FEATURE_CLASS_ID,
    /// string FEATURE_OID and HASH_ORIGINAL, and a long TYPE.
    /// </summary>
    [Field(name: ATTRIBUTE_ID, fieldType: typeof(long), HasIndex = true, IndexIsUnique = true, IsReadOnly = true)]
    [Field(name: ATTRIBUTE_FID, fieldType: typeof(long))]
    [Field(name: ATTRIBUTE_FEATURE_CLASS_ID, fieldType: typeof(long))]
    [Field(name: ATTRIBUTE_FEATURE_OID, fieldType: typeof(string))]
    [Field(name: ATTRIBUTE_HASH_ORIGINAL, fieldType: typeof(string))]
    [Field(name: ATTRIBUTE_TYPE, fieldType: typeof(long))]
    public sealed class SynchroModel : MetaDataEntry
    {
        public const string TABLE_NAME = "OI_SYNCHRO";

        public const string ATTRIBUTE_ID = "ID";
        public const string ATTRIBUTE_FID = "FID";
        public const string ATTRIBUTE_FEATURE_CLASS_ID = "FEATURE_CLASS_ID";
        public const string ATTRIBUTE_FEATURE_OID = "FEATURE_OID";
        public const string ATTRIBUTE_HASH_ORIGINAL = "HASH_ORIGINAL";
        public const string ATTRIBUTE_TYPE = "TYPE";

        private readonly Row row;

        public long ID => row.Attributes.Get(ATTRIBUTE_ID).ValueLong;
        public long FID 
        { 
            get => row.Attributes.Get(ATTRIBUTE_FID).ValueLong; 
            set => SetValueToAttribut(ATTRIBUTE_FID, value); 
        }
        public long FEATURE_CLASS_ID 
        { 
            get => row.Attributes.Get(ATTRIBUTE_FEATURE_CLASS_ID).ValueLong; 
            set => SetValueToAttribut(ATTRIBUTE_FEATURE_CLASS_ID, value); 
        }
        public string FEATURE_OID 
        { 
            get => row.Attributes.Get(ATTRIBUTE_FEATURE_OID).ValueString; 
            set => SetValueToAttribut(ATTRIBUTE_FEATURE_OID, value); 
        }
        public string HASH_ORIGINAL 
        { 
            get => row.Attributes.Get(ATTRIBUTE_HASH_ORIGINAL).ValueString; 
            set => SetValueToAttribut(ATTRIBUTE_HASH_ORIGINAL, value); 
        }
        /// <summary>
        /// Holds the numeric value of a TransferObjectType, as InsertEntry writes it with a cast to
        /// long.
        /// </summary>
        public long TYPE 
        { 
            get => row.Attributes.Get(ATTRIBUTE_TYPE).ValueLong; 
            set => SetValueToAttribut(ATTRIBUTE_TYPE, value); 
        }

        public SynchroModel(Row row)
        {
            if (row == null) throw new ArgumentNullException(nameof(row));

            // The table name check ignores case. A row from another table, or from a connection
            // that is not a TBConnection, is rejected with ArgumentException.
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
        /// Deferred: the table is looked up only when enumeration begins, and each row is wrapped
        /// in a new instance.
        /// </summary>
        internal static IEnumerable<SynchroModel> GetEntries(TBConnection connection)
        {
            if (connection == null)
            {
                yield break;
            }

            var table = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME);
            foreach (Row row in table.GetRows())
            {
                yield return new SynchroModel(row);
            }
        }

        /// <summary>
        /// Adds one row per call without checking for an existing row with the same FID.
        /// </summary>
        internal static void InsertEntry(TBConnection connection, Feature feature, string oid, TransferObjectType type, string hash)
        {
            if (connection == null)
            {
                return;
            }

            var table = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME);
            var row = table.CreateRow();

            // The feature class ID and type go through TrySetAttributeValue, while FID, OID and
            // hash are assigned directly through Attributes.Get.
            row.TrySetAttributeValue<long>(ATTRIBUTE_FEATURE_CLASS_ID, feature.FeatureClass.ID);
            row.TrySetAttributeValue<long>(ATTRIBUTE_TYPE, (long)type);
            row.Attributes.Get(ATTRIBUTE_FID).Value = feature.FID;
            row.Attributes.Get(ATTRIBUTE_FEATURE_OID).Value = oid;
            row.Attributes.Get(ATTRIBUTE_HASH_ORIGINAL).Value = hash;
            table.InsertRow(ref row);
        }

        internal static void DeleteAllEntriesFromOIDAndFID(TBConnection connection, long fid)
        {
            if (connection == null)
            {
                return;
            }

            var table = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME);
            // Rows are matched on FID alone. ToList collects them before any deletion, so the row
            // enumeration has finished before the table changes.
            var itemsToRemove = table.GetRows().OfType<Row>().Where(item => item.Attributes.Get(ATTRIBUTE_FID).ValueLong == fid).ToList();
            foreach (var row in itemsToRemove)
            {
                if (row != null)
                {
                    table.DeleteRow(row);
                }
            }
        }

        internal static void DeleteAllEntriesOfFeatureClass(TBConnection connection, long featureClassId)
        {
            if (connection == null)
            {
                return;
            }

            var table = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME);
            // Selects the rows whose FEATURE_CLASS_ID value equals featureClassId and deletes each
            // of them.
            var removeItemsList = table.GetRows().OfType<Row>().Where(
                item => item.Attributes.Get(ATTRIBUTE_FEATURE_CLASS_ID).Value.Equals(featureClassId));
            foreach (var row in removeItemsList)
            {
                table.DeleteRow(row);
            }
        }

        internal static void DeleteAllEntries(TBConnection connection)
        {
            if (connection == null)
            {
                return;
            }

            var table = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME);
            // Deletes every row of the table, one at a time.
            foreach (var row in table.GetRows().OfType<Row>())
            {
                table.DeleteRow(row);
            }
        }
    }
}
