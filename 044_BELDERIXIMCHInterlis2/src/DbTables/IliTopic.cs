/*
 * Wraps one row of the IL2_TOPIC table as a typed topic record and loads such records from the
 * database. Each property reads or writes its column directly on the wrapped row. The constructor
 * checks that the row belongs to IL2_TOPIC on a TBConnection, and the private Connection cast
 * depends on that check. The list loaders fetch only rows whose ACTIVE column equals 1. The
 * instance methods follow foreign keys from a topic to its tables and to its model.
 */
using System;
using System.Collections.Generic;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Provider;

using BELDERIX.IM.CH.Interlis2.Properties;

namespace BELDERIX.IM.CH.Interlis2.DbTables
{
    /// <summary>
    /// Klasse für Topics in DB-Tabelle IL2_TOPIC
    /// </summary>
    [Field(ATTRIBUTE_ID, typeof(long), HasIndex = true, IndexIsUnique = true, IsReadOnly = true)]
    [Field(ATTRIBUTE_ACTIVE, typeof(bool), IndexNormalizer = typeof(AttrExportedNormalizer))]
    [Field(ATTRIBUTE_ILI_MODEL_ID, typeof(long), HasIndex = true, IndexIsUnique = false)]
    [Field(ATTRIBUTE_ILI_TOPIC_NAME, typeof(string))]
    [Field(ATTRIBUTE_SORT_ORDER, typeof(long))]
    [Field(ATTRIBUTE_TB_TOPIC_NAME, typeof(string), HasIndex = true, IndexIsUnique = false)]
    public sealed class IliTopic : MetaDataEntry
    {
        /// <summary>
        /// Used for the index on ACTIVE, so that a null value is indexed as false rather than as
        /// null.
        /// </summary>
        private class AttrExportedNormalizer : INormalizer
        {
            #region INormalizer-Members

            public object Normalize(object obj)
            {
                return obj ?? false;
            }

            #endregion
        }

        #region Konstanten

        /// <summary>
        /// Name der Tabelle in der Datenbank
        /// </summary>
        public const string TABLE_NAME = "IL2_TOPIC";

        public const string ATTRIBUTE_ID = "ID";
        public const string ATTRIBUTE_ACTIVE = "ACTIVE";
        public const string ATTRIBUTE_ILI_MODEL_ID = "ILI_MODEL_ID";
        public const string ATTRIBUTE_ILI_TOPIC_NAME = "ILI_TOPIC_NAME";
        public const string ATTRIBUTE_SORT_ORDER = "SORT_ORDER";
        public const string ATTRIBUTE_TB_TOPIC_NAME = "TB_TOPIC_NAME";

        /// <summary>
        /// Both list loaders apply this filter, so they return only active topics; Get by id does
        /// not apply it.
        /// </summary>
        private const string ACTIVE_WHERECLAUSE = ATTRIBUTE_ACTIVE + " = 1";

        #endregion

        #region Attribute
        /// <summary>
        /// The only source of property values; nothing is cached, so each getter reads the row's
        /// current attribute value.
        /// </summary>
        private readonly Row row;

        #endregion

        #region Properties

        private TBConnection Connection
        {
            // This cast holds because the constructor rejects rows whose table connection is not a
            // TBConnection.
            get { return (TBConnection)this.row.Table.Connection; }
        }

        /// <summary>
        /// Eindeutiger Schlüssel
        /// </summary>
        public long Id
        {
            get
            {
                return this.row.Attributes.Get(ATTRIBUTE_ID).ValueLong;
            }
        }

        /// <summary>
        /// Gibt an, ob der Topic exportiert werden soll
        /// </summary>
        public bool Active
        {
            get
            {
                return this.row.Attributes.Get(ATTRIBUTE_ACTIVE).ValueBool;
            }
            set
            {
                // Stored as the integer 1 or 0 rather than as a bool, matching the ACTIVE = 1
                // filter the loaders use.
                this.SetValueToAttribut(ATTRIBUTE_ACTIVE, value ? 1 : 0);
            }
        }

        /// <summary>
        /// Fremdschlüssel auf Tabelle IL2_MODEL
        /// </summary>
        public long IliModelId
        {
            get
            {
                return this.row.Attributes.Get(ATTRIBUTE_ILI_MODEL_ID).ValueLong;
            }
            set
            {
                this.SetValueToAttribut(ATTRIBUTE_ILI_MODEL_ID, value);
            }
        }

        /// <summary>
        /// The basket id (BID) stored for the topic, where the table has that column (045's
        /// export reads it); otherwise null.
        /// </summary>
        public string Bid
        {
            get
            {
                return this.row.Attributes.Contains("BID") ? this.row.Attributes.Get("BID").ValueString : null;
            }
        }

        /// <summary>
        /// Name des ILI Topics
        /// </summary>
        public string IliTopicName
        {
            get
            {
                return this.row.Attributes.Get(ATTRIBUTE_ILI_TOPIC_NAME).ValueString;
            }
            set
            {
                this.SetValueToAttribut(ATTRIBUTE_ILI_TOPIC_NAME, value);
            }
        }

        /// <summary>
        /// Gibt die Sortierreihenfolge vor, in der die Dateien exportiert werden sollen
        /// </summary>
        public long SortOrder
        {
            get
            {
                return this.row.Attributes.Get(ATTRIBUTE_SORT_ORDER).ValueLong;
            }
            set
            {
                this.SetValueToAttribut(ATTRIBUTE_SORT_ORDER, value);
            }
        }

        /// <summary>
        /// Der Topicname der nächst unteren Datenbankebene.
        /// Ist bei Interlis 1 das Schema (bei Oracle auch mit User).
        /// </summary>
        public string TbTopicName
        {
            get
            {
                return this.row.Attributes.Get(ATTRIBUTE_TB_TOPIC_NAME).ValueString;
            }
            set
            {
                this.SetValueToAttribut(ATTRIBUTE_TB_TOPIC_NAME, value);
            }
        }
        #endregion

        private void SetValueToAttribut(string attributName, object value)
        {
            // Shared by every writable property; it assigns the value to the named attribute of
            // the wrapped row.
            this.row.Attributes[attributName].Value = value;
        }

        /// <summary>
        /// Initialisiert eine neue Instanz von <see cref="IliTopic"/>.
        /// </summary>
        /// <param name="row">Datensatz in der Tabelle IL2_TOPIC.</param>
        public IliTopic(Row row)
        {
            if (row == null) throw new ArgumentNullException("row");

            // The table name is compared ignoring case, so a row from il2_topic is accepted. A row
            // from any other table raises ArgumentException naming the expected table.
            if (!string.Equals(row.Table.Name, IliTopic.TABLE_NAME, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException(String.Format(Resources.RowNotFoundErrMsg, IliTopic.TABLE_NAME), "row");

            if (!(row.Table.Connection is TBConnection))
                throw new ArgumentException(Resources.InvalidConnection);

            this.row = row;
        }

        internal List<IliTable> GetIliTables()
        {
            // Looks up the tables whose ILI_TOPIC_ID equals this topic's Id, passing SORT_ORDER as
            // the order clause. Callers such as the tree builder therefore receive the tables in
            // that order.
            return IliTable.GetWithForeignKey("ILI_TOPIC_ID", this.Id, ATTRIBUTE_SORT_ORDER, this.Connection);
        }
        internal List<IliTable> GetIliTablesForIec()
        {
            // Uses the same foreign key and ordering as GetIliTables, but goes through
            // IliTable.GetForIecExport.
            return IliTable.GetForIecExport("ILI_TOPIC_ID", this.Id, ATTRIBUTE_SORT_ORDER, this.Connection);
        }

        internal IliModel GetIliModel()
        {
            // Resolves the parent model from the ILI_MODEL_ID column through IliModel.Get.
            return IliModel.Get(this.IliModelId, this.Connection);
        }
        #region Statische Methoden
        /// <summary>
        /// Gibt den Eintrag in IL2_TOPIC mit der Hauptschlüsselnummer zurück.
        /// </summary>
        /// <param name="id">Hauptschlüssel</param>
        /// <param name="connection">Datenbankverbindung</param>
        /// <returns></returns>
        internal static IliTopic Get(long id, TBConnection connection)
        {
            var row = DbTableFactory.GetFactory(connection)
                                    .GetTable(IliTopic.TABLE_NAME)
                                    .GetRow(id);

            // An unknown id yields null rather than an exception. ACTIVE is not checked here, so
            // an inactive topic can be fetched by id.
            if (row == null) return null;
            return new IliTopic(row);
        }

        /// <summary>
        /// Gibt alle aktiven Topics zurück.
        /// </summary>
        /// <param name="connection">Datenbankverbindung</param>
        /// <returns></returns>
        internal static List<IliTopic> GetAll(TBConnection connection)
        {
            DBTable iliTopicTable = DbTableFactory.GetFactory(connection)
                                                  .GetTable(IliTopic.TABLE_NAME);

            Rows rows = iliTopicTable.GetRows(ACTIVE_WHERECLAUSE);
            // The capacity is the active row count; the list ends up shorter if the constructor
            // fails for any row.
            var result = new List<IliTopic>(rows.Count);
            foreach (Row row in rows)
            {
                try
                {
                    result.Add(new IliTopic(row));
                }
                catch (Exception ex)
                {
                    // A row whose wrapper cannot be built is skipped and its exception discarded,
                    // so loading continues with the next row.
                    ex.ToString();
                }
            }

            return result;
        }

        internal static List<IliTopic> GetWithForeignKey(string columnName,
                                                         long id,
                                                         TBConnection connection)
        {
            // Delegates with a null order clause, leaving the row order to the table's GetRows.
            return GetWithForeignKey(columnName, id, null, connection);
        }

        internal static List<IliTopic> GetWithForeignKey(string columnName,
                                                         long id,
                                                         string orderClause,
                                                         TBConnection connection)
        {
            DBTable iliModelTable = DbTableFactory.GetFactory(connection)
                                                  .GetTable(IliTopic.TABLE_NAME);

            // The column name is checked against the table's attributes before it is formatted
            // into the where clause. An unknown name raises ArgumentException for columnName.
            if (!iliModelTable.Attributes.Contains(columnName))
                throw new ArgumentException(String.Format(Resources.norlavan21002msg, Resources.genModulName, columnName), "columnName");

            // Example: columnName ILI_MODEL_ID and id 7 give the clause ILI_MODEL_ID = :id AND
            // ACTIVE = 1, with 7 bound as Int64 through the id parameter.
            string whereClause = string.Format("{0} = :id AND {1}", columnName, ACTIVE_WHERECLAUSE);
            ICollection<DataParameter> sqlParameters = new List<DataParameter>();
            sqlParameters.Add(new DataParameter("id",
                                                DbDataType.Int64,
                                                id,
                                                System.Data.ParameterDirection.Input));
            Rows rows = iliModelTable.GetRows(true, whereClause, sqlParameters, orderClause);
            var result = new List<IliTopic>(rows.Count);
            foreach (Row row in rows)
            {
                try
                {
                    // As in GetAll, rows that fail to wrap are left out of the result.
                    result.Add(new IliTopic(row));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
            return result;
        }

        #endregion

    }
}
