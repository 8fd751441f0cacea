/*
 * Wraps rows of the MD_SETTINGS table, which holds one entry per feature class with its ID and
 * name. Static helpers read, add, count and delete entries through the connection's table factory.
 * Each instance keeps only its row and reads or writes attribute values on it. The constructor
 * accepts only rows from this table on a TBConnection. Add works as find-or-insert, and the read
 * helpers log database errors and return an empty list or zero instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using BELDERIX.IM.API.Data;
using log4net;

namespace BELDERIX.IM.Metadata.DbTables
{
    /// <summary>
    /// DB-table: MD_SETTINGS.
    /// </summary>
    [Autodesk.Map.IM.Data.MetaData.FieldAttribute("ID", typeof(long), HasIndex = true, IndexIsUnique = true, IsReadOnly = true)]
    [Autodesk.Map.IM.Data.MetaData.FieldAttribute("F_CLASS_ID", typeof(long), HasIndex = true, IndexIsUnique = true)]
    [Autodesk.Map.IM.Data.MetaData.FieldAttribute("F_CLASS_NAME", typeof(string))]
    internal sealed class MdSettings : Autodesk.Map.IM.Data.MetaData.MetaDataEntry
    {
        /// <summary>
        /// The wrapped row; every property reads and writes through it, and the setters only change
        /// this row's attribute values, with no insert or update call in this class.
        /// </summary>
        private readonly Row row;

        #region Constants

        public const string TABLE_NAME = "MD_SETTINGS";
        public const string ATTRIBUTE_ID = "ID";
        public const string ATTRIBUTE_F_CLASS_ID = "F_CLASS_ID";
        public const string ATTRIBUTE_F_CLASS_NAME = "F_CLASS_NAME";

        #endregion Constants

        /// <summary>
        /// The cast holds because the constructor rejects rows whose connection is not a
        /// TBConnection.
        /// </summary>
        private TBConnection Connection => (TBConnection)row.Table.Connection;
        public long Id => row.Attributes.Get(ATTRIBUTE_ID).ValueLong;

        public long FeatureClassId
        {
            get => row.Attributes.Get(ATTRIBUTE_F_CLASS_ID).ValueLong;
            set => SetValueToAttribut(ATTRIBUTE_F_CLASS_ID, value);
        }

        public string FeatureClassName
        {
            get => row.Attributes.Get(ATTRIBUTE_F_CLASS_NAME).ValueString;
            set => SetValueToAttribut(ATTRIBUTE_F_CLASS_NAME, value);
        }

        public MdSettings(Row row)
        {
            if (row is null)
            {
                throw new ArgumentNullException(nameof(row));
            }

            // Table names are compared case-insensitively, so a row from md_settings is accepted
            // as well.
            if (!string.Equals(row.Table.Name, TABLE_NAME, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException(string.Format(Properties.Resources.MsgErrorRowNotFound, TABLE_NAME), nameof(row));
            }

            if (!(row.Table.Connection is TBConnection))
            {
                throw new ArgumentException(Properties.Resources.MsgErrorInvalidConnection);
            }

            this.row = row;
        }

        /// <summary>
        /// Returns null rather than throwing when no row has this ID.
        /// </summary>
        internal static MdSettings Get(long id, TBConnection connection)
        {
            var dbRow = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME).GetRow(id);
            return dbRow == null ? null : new MdSettings(dbRow);
        }

        internal static MdSettings Add(long featureClassId, TBConnection connection)
        {
            // An ID unknown to the connection's feature classes yields null, and nothing is
            // written.
            var featureClass = connection.FeatureClasses[featureClassId];
            if(featureClass == null)
            {
                return null;
            }

            var dBTable = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME);
            // All entries are loaded and searched in memory; an entry already holding this feature
            // class is returned unchanged, so calling Add twice with 42 inserts one row and the
            // second call returns that row.
            var myMDSettingsEntry = GetAll(connection).Find(elem => elem.FeatureClassId == featureClassId);
            if (myMDSettingsEntry == null)
            {
                var newRow = dBTable.CreateRow();
                _ = dBTable.Count();
                // The new row copies the feature class's ID and name; for an existing entry the
                // stored name is left as it was.
                newRow.Attributes[ATTRIBUTE_F_CLASS_ID].Value = featureClass.ID;
                newRow.Attributes[ATTRIBUTE_F_CLASS_NAME].Value = featureClass.Name;

                // InsertRow takes the row by reference, and the wrapper is built from the row it
                // hands back; a failed insert ends in the null return below.
                if(dBTable.InsertRow(ref newRow))
                {
                    return new MdSettings(newRow);
                }
            }
            else
            {
                return myMDSettingsEntry;
            }

            return null;
        }

        internal static bool DeleteAll(TBConnection connection)
        {
            var dBTable = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME);
            // The count is taken before deleting, so the result is true only when exactly that
            // many rows were removed: 5 counted and 5 deleted gives true, while a row added in
            // between gives 6 deleted and false.
            var count = GetCount(connection);
            var deletedRows = dBTable.DeleteRows("1=1");

            if (count == deletedRows)
            {
                return true;
            }

            return false;
        }

        internal static long GetCount(TBConnection connection)
        {
            // The always-true condition counts every row.
            return DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME).GetRowCount("1=1");
        }

        internal static List<MdSettings> GetAll(TBConnection connection)
        {
            var dbTable = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME);
            try
            {
                // Any exception while reading or wrapping rows is logged and turned into an empty
                // list, so callers see a failed read the same way as an empty table.
                var resultEnumerator = dbTable.GetRows();
                return resultEnumerator.OfType<Row>().Select(elem => new MdSettings(elem)).ToList();
            }
            catch (Exception ex)
            {
                var logger = LogManager.GetLogger(typeof(MdSettings));
                logger.Error(string.Format(Properties.Resources.ErrorCode_NORLAVAN00012, TABLE_NAME), ex);
                return new List<MdSettings>();
            }
        }

        internal static List<MdSettings> GetWithForeignKey(string columnName, long id, TBConnection connection)
        {
            var dbTable = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME);

            // columnName becomes part of the where text, so it is checked against the table's
            // attributes first; an unknown name is logged and raised as ArgumentException.
            if (!dbTable.Attributes.Contains(columnName))
            {
                var message = string.Format(Properties.Resources.ErrorCode_NORLAVAN20028, Properties.Resources.genModulName, columnName);
                var logger = LogManager.GetLogger(typeof(MdSettings));
                logger.Error(message);
                throw new ArgumentException(message, nameof(columnName));
            }

            var whereClause = $"{columnName} = :id";
            // The ID is bound as an Int64 parameter named id, matching :id in the clause.
            var dataParameter = new List<DataParameter> { new DataParameter("id", DbDataType.Int64, id, ParameterDirection.Input) };

            try
            {
                var resultEnumerator = dbTable.GetRows(true, whereClause, dataParameter);
                return resultEnumerator.OfType<Row>().Select(elem => new MdSettings(elem)).ToList();
            }
            catch (Exception ex)
            {
                var logger = LogManager.GetLogger(typeof(MdSettings));
                logger.Error(string.Format(Properties.Resources.ErrorCode_NORLAVAN00012, TABLE_NAME), ex);

                return new List<MdSettings>();
            }
        }

        internal static int CountWithForeignKey(string columnName, long id, TBConnection connection)
        {
            var dbTable = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME);

            if (!dbTable.Attributes.Contains(columnName))
            {
                var message = string.Format(Properties.Resources.ErrorCode_NORLAVAN20028, Properties.Resources.genModulName, columnName);
                var logger = LogManager.GetLogger(typeof(MdSettings));
                logger.Error(message);
                throw new ArgumentException(message, nameof(columnName));
            }

            var whereClause = $"{columnName} = :id";
            var dataParameter = new List<DataParameter> { new DataParameter("id", DbDataType.Int64, id, ParameterDirection.Input) };

            try
            {
                // Returns 0 both when nothing matches and when the query fails, since the error is
                // only logged.
                return dbTable.GetRows(true, whereClause, dataParameter).Count;
            }
            catch (Exception ex)
            {
                var logger = LogManager.GetLogger(typeof(MdSettings));
                logger.Error(string.Format(Properties.Resources.ErrorCode_NORLAVAN00012, TABLE_NAME), ex);

                return 0;
            }
        }

        private void SetValueToAttribut(string attributName, object value)
        {
            row.Attributes[attributName].Value = value;
        }
        /// <summary>
        /// Normalizer that passes any non-null value through unchanged.
        /// </summary>
        private class AttrExportedNormalizer : Autodesk.Map.IM.Data.MetaData.INormalizer
        {
            public object Normalize(object obj)
            {
                return obj ??
                       // false wenn auf null gesetzt
                       false;
            }
        }
    }
}
