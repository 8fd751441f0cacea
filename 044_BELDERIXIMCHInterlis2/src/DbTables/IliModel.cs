using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Provider;
using BELDERIX.IM.CH.Interlis2.Properties;
using System;
using System.Collections.Generic;
using System.Data;

namespace BELDERIX.IM.CH.Interlis2.DbTables
{
    #region Attributes
    // CAPTION has a unique, read-only index, so at most one model per caption is expected.
    // MODEL_NAME declares no index, so this metadata does not enforce unique model names.
    [Autodesk.Map.IM.Data.MetaData.Field("ID", typeof(Int64), HasIndex = true, IndexIsUnique = true, IsReadOnly = true)]
    [Autodesk.Map.IM.Data.MetaData.Field("ACTIVE", typeof(bool), IndexNormalizer = typeof(AttrExportedNormalizer))]
    [Autodesk.Map.IM.Data.MetaData.Field("CAPTION", typeof(string), HasIndex = true, IndexIsUnique = true, IsReadOnly = true)]
    [Autodesk.Map.IM.Data.MetaData.Field("DESCRIPTION", typeof(string))]
    [Autodesk.Map.IM.Data.MetaData.Field("MODEL_NAME", typeof(String))]
    [Autodesk.Map.IM.Data.MetaData.Field("MODEL_URI", typeof(String))]
    [Autodesk.Map.IM.Data.MetaData.Field("MODEL_VERSION", typeof(String))]
    [Autodesk.Map.IM.Data.MetaData.Field("SORT_ORDER", typeof(Int64))]
    [Autodesk.Map.IM.Data.MetaData.Field("VERSION", typeof(String))]

    #endregion
    public sealed class IliModel : MetaDataEntry
    {
        #region @Public members

        /// <summary>
        /// Only GetAll and GetWithForeingKey use this filter. The lookups by name, id and caption
        /// return inactive models as well.
        /// </summary>
        private const string ACTIVE_WHERECLAUSE = "ACTIVE = 1";
        /// <summary>
        /// Name of the <see cref="DbTable"/> in database.
        /// </summary>
        public const string TABLE_NAME = "IL2_MODEL";
        /// <summary>
        /// Name of the attribute which stores the ID of the row /
        /// ID des Datensatzes (<see cref="DataRow"/>) speichert.
        /// </summary>
        public const string ATTRIBUTE_ID = "ID";
        /// <summary>
        /// Name of the column which marks the row as active.
        /// </summary>
        public const string ATTRIBUTE_ACTIVE = "ACTIVE";
        /// <summary>
        /// Name of the attribute, which stores the display name in resource dictionary.
        /// (e.g. ProviderBase)
        /// Name of the attribut welches der Applikation lokalisierbare bzw. anzuzeigende Titel speichert.
        /// (z.B. ProviderBase)
        /// </summary>
        public const string ATTRIBUTE_CAPTION = "CAPTION";
        /// <summary>
        /// Name of the attribut welches der Applikation eine Kurzbeschreibung anzuzeigender Titel speichert.
        /// ( Language independent!!!)
        /// (z.B. Basis Provider)
        /// </summary>
        public const string ATTRIBUTE_DESCRIPTION = "DESCRIPTION";
        /// <summary>
        /// Name of the model name.
        /// (e.g. RIVER_CONFIG)
        /// </summary>
        public const string ATTRIBUTE_MODEL_NAME = "MODEL_NAME";
        /// <summary>
        /// Name of the model uri.
        /// (e.g. http://www.interlis.ch)
        /// </summary>
        public const string ATTRIBUTE_MODEL_URI = "MODEL_URI";
        /// <summary>
        /// Name of the model version.
        /// (e.g. 2.3)
        /// </summary>
        public const string ATTRIBUTE_MODEL_VERSION = "MODEL_VERSION";
        /// <summary>
        /// Name of the attribute Sort Order.
        /// (e.g. 2)
        /// </summary>
        public const string ATTRIBUTE_SORT_ORDER = "SORT_ORDER";
        /// <summary>
        /// Name of the attribute which stores the version.
        /// </summary>
        public const string ATTRIBUTE_VERSION = "VERSION";


        /// <summary>
        /// Example: Caption "Roads" and ModelName "RIVER_CONFIG" give "Roads (RIVER_CONFIG)". A
        /// null or empty Caption gives "(RIVER_CONFIG)". A null ModelName concatenates as an empty
        /// string, so the result is "Roads ()".
        /// </summary>
        public string DisplayName
        {
            get
            {
                if (!string.IsNullOrEmpty(Caption))
                {
                    return (Caption + " (" + ModelName + ")");
                }
                else
                {
                    return ("(" + ModelName + ")");
                }
            }
        }

        /// <summary>
        /// The constructor rejects any row whose connection is not a TBConnection, so this cast
        /// holds for every constructed entry.
        /// </summary>
        private TBConnection Connection => (TBConnection)row.Table.Connection;

        /// <summary>
        /// Gets the unique id of this model.
        /// </summary>
        public Int64 Id
        {
            get { return row.Attributes.Get(ATTRIBUTE_ID).ValueLong; }
        }

        public bool Active
        {
            get { return row.Attributes.Get(ATTRIBUTE_ACTIVE).ValueBool; }
            // Written as 1 or 0 so the row matches the literal "ACTIVE = 1" filter.
            set { this.SetValueToAttribut(ATTRIBUTE_ACTIVE, (value ? 1 : 0)); }
        }

        /// <summary>
        /// Localizable name of this model, which can be displayed in frontend /
        /// Lokalisierbarer Name dieses Modells, der im Frontend angezeigt werden kann.
        /// </summary>
        public string Caption
        {
            get { return row.Attributes.Get(ATTRIBUTE_CAPTION).ValueString; }
            set { SetValueToAttribut(ATTRIBUTE_CAPTION, value); }
        }

        /// <summary>
        /// Language independent maintained Caption/ help text
        /// </summary>
        public string Description
        {
            get { return row.Attributes.Get(ATTRIBUTE_DESCRIPTION).ValueString; }
            set { SetValueToAttribut(ATTRIBUTE_DESCRIPTION, value); }
        }

        public string ModelName
        {
            get { return row.Attributes.Get(ATTRIBUTE_MODEL_NAME).ValueString; }
            set { SetValueToAttribut(ATTRIBUTE_MODEL_NAME, value); }
        }

        public string ModelUri
        {
            get { return row.Attributes.Get(ATTRIBUTE_MODEL_URI).ValueString; }
            set { SetValueToAttribut(ATTRIBUTE_MODEL_URI, value); }
        }

        public string ModelVersion
        {
            get { return row.Attributes.Get(ATTRIBUTE_MODEL_VERSION).ValueString; }
            set { SetValueToAttribut(ATTRIBUTE_MODEL_VERSION, value); }
        }

        /// <summary>
        /// Sort order for this model /
        /// Sortierreihenfolge für dieses Modell
        /// </summary>
        public Int64 SortOrder
        {
            get { return row.Attributes.Get(ATTRIBUTE_SORT_ORDER).ValueLong; }
            set { SetValueToAttribut(ATTRIBUTE_SORT_ORDER, value); }
        }

        public string Version
        {
            get { return row.Attributes.Get(ATTRIBUTE_VERSION).ValueString; }
            set { SetValueToAttribut(ATTRIBUTE_VERSION, value); }
        }

        /// <summary>
        /// Set the value to an attribute in the datatable
        /// </summary>
        /// <param name="attributName">name of the attribut to set</param>
        /// <param name="value">value that set to attribut in the datatable</param>
        private void SetValueToAttribut(string attributName, object value) { row.Attributes[attributName].Value = value; }

        /// <summary>
        /// Creates an entry from a row of the table <see cref="TABLE_NAME"/>.
        /// </summary>
        /// <param name="row">Row of the model table</param>
        internal IliModel(Row row) : base()
        {
            // The checks run in this order: null row, then wrong table (compared
            // case-insensitively), then a connection that is not a TBConnection. The constructor
            // is internal, so entries are only created inside this assembly.
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }
            if (!string.Equals(row.Table.Name, TABLE_NAME, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException(string.Format(Resources.RowNotFoundErrMsg, TABLE_NAME), "row");
            }
            if (!(row.Table.Connection is TBConnection))
            {
                throw new ArgumentException(Resources.InvalidConnection);
            }

            this.row = row;
        }

        /// <summary>
        /// Get a <see cref="IliModel"/> by (unique) model name
        /// </summary>
        /// <param name="modelName">Name of the model</param>
        /// <param name="connection">Belderix Database connection</param>
        /// <returns>The IL2_IliModel entry identified by the given name</returns>
        internal static IliModel Get(string modelName, TBConnection connection)
        {
            // An empty name is rejected as well, and it also throws ArgumentNullException, not
            // ArgumentException.
            TestStringNullOrEmpty(modelName, "modelName");

            DBTable model;
            model = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME);
            Rows rows;
            // The name is bound as a parameter rather than formatted into the SQL text.
            rows = model.GetRows("MODEL_NAME = :modelName", new DataParameter[] { new DataParameter("modelName", DbDataType.String, modelName, ParameterDirection.Input) });

            // Returns null when nothing matches. When several rows match, only rows[0] is used,
            // because MODEL_NAME has no unique index.
            if (rows.Count == 0)
            {
                return (null);
            }
            return new IliModel(rows[0]);
        }


        /// <summary>
        /// Get a <see cref="IliModel"/> by (unique) model ID
        /// </summary>
        /// <param name="modelID">Id of the model</param>
        /// <param name="connection">Belderix Database connection</param>
        /// <returns>The IL2_IliModel entry identified by the given ID</returns>
        internal static IliModel GetByID(long modelID, TBConnection connection)
        {
            // Returns the same kind of result as Get(long id), but runs a where-clause query
            // instead of GetRow. Inactive rows are included.
            DBTable model;
            model = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME);
            Rows rows;
            rows = model.GetRows("ID = :modelID", new DataParameter[] { new DataParameter("modelID", DbDataType.String, modelID, ParameterDirection.Input) });

            if (rows.Count == 0)
            {
                return (null);
            }
            return new IliModel(rows[0]);
        }

        /// <summary>
        /// Get a <see cref="IliModel"/> by (unique) caption
        /// </summary>
        /// <param name="caption">caption of the model</param>
        /// <param name="connection">Belderix Database connection</param>
        /// <returns>The IL2_IliModel entry identified by the given caption</returns>
        internal static IliModel GetCaption(string caption, TBConnection connection)
        {
            // Null or empty captions are rejected before any query runs.
            TestStringNullOrEmpty(caption, "caption");

            DBTable model;
            model = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME);
            Rows rows;
            rows = model.GetRows("CAPTION = :caption", new DataParameter[] { new DataParameter("Caption", DbDataType.String, caption, ParameterDirection.Input) });

            // Returns null when nothing matches. The unique index on CAPTION means at most one row
            // is expected.
            if (rows.Count == 0)
            {
                return (null);
            }
            return new IliModel(rows[0]);
        }

        /// <summary>
        /// Get list of all IliTopic
        /// </summary>
        /// <returns>All IliTopic of this model ordered by sort order</returns>
        internal List<IliTopic> GetIliTopics()
        {
            // Topics are found through their ILI_MODEL_ID foreign key. The column name
            // "SORT_ORDER" is passed as the order clause.
            List<IliTopic> returnValue;
            returnValue = IliTopic.GetWithForeignKey("ILI_MODEL_ID", this.Id, ATTRIBUTE_SORT_ORDER, this.Connection);
            return (returnValue);
        }

        /// <summary>
        /// Looks the row up by primary key without the ACTIVE filter. Returns null when the id does
        /// not exist.
        /// </summary>
        internal static IliModel Get(long id, TBConnection connection)
        {
            Row row;
            row = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME).GetRow(id);
            if (row == null) return null;
            return new IliModel(row);
        }

        /// <summary>
        /// Returns all IliModel rows with ACTIVE = 1
        /// </summary>
        /// <param name="connection">current Connection</param>
        /// <returns></returns>
        internal static List<IliModel> GetAll(TBConnection connection)
        {
            Rows rows;
            rows = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME).GetRows(ACTIVE_WHERECLAUSE);

            List<IliModel> returnValue = new List<IliModel>(rows.Count);
            foreach (Row row in rows)
            {
                // A row whose construction throws is left out, so the list can be shorter than
                // rows.Count.
                try
                {
                    returnValue.Add(new IliModel(row));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
            return (returnValue);
        }

        /// <summary>
        /// Returns all rows with a foreign key and specific sort order.
        /// </summary>
        /// <param name="columnName">Column with foreign key</param>
        /// <param name="id">Value of foreign key to find</param>
        /// <param name="orderClause">Column and direction for ordering, to filter no ordering</param>
        /// <param name="connection">Database connection</param>
        /// <returns>List of found entries</returns>
        internal static List<IliModel> GetWithForeingKey(string columnName, long id, string orderClause, TBConnection connection)
        {
            DBTable table;
            table = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME);
            // columnName goes into the SQL text unquoted, so only existing columns of IL2_MODEL
            // are accepted.
            if (!table.Attributes.Contains(columnName))
            {
                throw new ArgumentException(string.Format(Resources.norlavan21002msg, Resources.genModulName, columnName), "columnName");
            }
            string whereClause;
            // Example: columnName "SORT_ORDER" gives "SORT_ORDER = :id AND ACTIVE = 1". The id is
            // bound through the "id" parameter below.
            whereClause = string.Format("{0} = :id AND {1}", columnName, ACTIVE_WHERECLAUSE);
            ICollection<DataParameter> dataParameter = new List<DataParameter>();
            dataParameter.Add(new DataParameter("id", DbDataType.Int64, id, ParameterDirection.Input));

            //we have A table join in the WHERE clausse
            bool tableJoinForWhereClauseExist = true;
            Rows rows;
            // The join flag is passed to GetRows unchanged. It is true here.
            rows = table.GetRows(tableJoinForWhereClauseExist, whereClause, dataParameter, orderClause);

            List<IliModel> returnValue = new List<IliModel>(rows.Count);
            foreach (Row row in rows)
            {
                try
                {
                    // Rows that fail construction are skipped.
                    returnValue.Add(new IliModel(row));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
            return (returnValue);
        }

        #endregion

        #region @Private members

        /// <summary>
        /// Test if an string is null or empty and give an exception message.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="message"></param>
        private static void TestStringNullOrEmpty(string name, string message)
        {
            // Null and empty both throw ArgumentNullException. The message argument becomes the
            // exception's paramName.
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException(message);
            }
        }

        /// <summary>
        /// Row of the table <see cref="TABLE_NAME"/>.
        /// </summary>
        private readonly Row row;

        /// <summary>
        /// Index normalizer for the boolean fields. A null value is indexed as false, and other
        /// values are returned unchanged.
        /// </summary>
        private class AttrExportedNormalizer : Autodesk.Map.IM.Data.MetaData.INormalizer
        {
            #region INormalizer Members

            public object Normalize(object obj)
            {
                return (obj ?? false);
            }

            #endregion
        }

        #endregion
    }
}
