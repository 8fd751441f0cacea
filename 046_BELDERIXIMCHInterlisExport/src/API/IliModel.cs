using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using log4net;

namespace BELDERIX.IM.CH.InterlisExport.API
{
    /// <summary>
    /// Wrapper over one row of ILI_MODEL. It can be looked up by id, by MODEL_NAME or by CAPTION.
    /// </summary>
    public class IliModel
    {

        /// <summary>
        /// Gets the additional where clause which will be used in <see cref="GetAll"/> and <see
        /// cref="GetWithForeinKey(string,long,TBConnection)"/>. So it will return only rows from the database
        /// table which matches the given condition in this constant ("&lt;columnName&gt; = 1") or "".
        /// </summary>
        private const string AdditionalWhereClause = "ACTIVE = 1";

        /// <summary>
        /// Represents the name of the database table ILI_MODEL
        /// </summary>
        public const string TABLE_NAME = "ILI_MODEL";


        /// <summary>
        /// Backing row for all properties. It stays null when the parameterless constructor is
        /// used.
        /// </summary>
        private readonly Row row;

        public const string ATTRIBUTE_ID = "ID";

        public const string ATTRIBUTE_ACTIVE = "ACTIVE";

        public const string ATTRIBUTE_DESCRIPTION = "DESCRIPTION";

        public const string ATTRIBUTE_MODEL_NAME = "MODEL_NAME";

        public const string ATTRIBUTE_CAPTION = "CAPTION";

        public const string ATTRIBUTE_PARENT_MODEL_CAPTION = "PARENT_MODEL_CAPTION";

        public const string ATTRIBUTE_SORT_ORDER = "SORT_ORDER";


        /// <summary>
        /// Example: caption "Water" with model "SIA405" gives "Water (SIA405)". An empty caption
        /// gives "(SIA405)".
        /// </summary>
        public string DisplayName
        {
            get
            {
                // A null caption is handled the same way as an empty one.
                if (!string.IsNullOrEmpty(this.Caption))
                    return this.Caption + " (" + this.ModelName + ")";

                return "(" + this.ModelName + ")";
            }
        }


        /// <summary>
        /// Exact match on MODEL_NAME with no ACTIVE filter. If several rows match, only the first
        /// one returned is used.
        /// </summary>
        public static IliModel Get(string modelName, TBConnection connection)
        {
            // An empty string is rejected like null, and both throw ArgumentNullException.
            if (string.IsNullOrEmpty(modelName))
            {
                throw (new ArgumentNullException("modelName"));
            }

            if (connection == null)
            {
                throw (new ArgumentNullException("connection"));
            }

            DBTable table = TableFactory.GetFactory(connection).GetTable(TABLE_NAME);
            if (table == null)
            {
                throw (new TableNotFoundException(TABLE_NAME, connection));
            }

            // The name is bound as a CHAR parameter, so it is never spliced into the SQL text.
            Rows rows =
                table.GetRows(
                    "MODEL_NAME = :modelName",
                    new DataParameter[] { new DataParameter("modelName", DbDataType.CHAR, modelName, ParameterDirection.Input) });

            // No match returns null rather than throwing.
            if (rows.Count == 0)
            {
                return null;
            }
            return new IliModel(rows[0]);
        }

        /// <summary>
        /// Same pattern as Get(string), matched on CAPTION. Only the first matching row is used,
        /// and no ACTIVE filter is applied.
        /// </summary>
        public static IliModel GetCaption(string caption, TBConnection connection)
        {
            if (string.IsNullOrEmpty(caption))
            {
                throw (new ArgumentNullException("caption"));
            }
            if (connection == null)
            {
                throw (new ArgumentNullException("connection"));
            }

            DBTable table = TableFactory.GetFactory(connection).GetTable(TABLE_NAME);

            if (table == null)
            {
                throw (new TableNotFoundException(TABLE_NAME, connection));
            }

            // The caption value is passed as a bound parameter, not concatenated into the query.
            var rows = table.GetRows("CAPTION = :caption",
                new DataParameter[] { new DataParameter("Caption", DbDataType.CHAR, caption, ParameterDirection.Input) });

            if (rows.Count == 0)
            {
                return null;
            }
            return new IliModel(rows[0]);
        }

        /// <summary>
        /// Initializes a new instance of the class <see cref="IliModel"/> without a row.
        /// </summary>
        public IliModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the class <see cref="IliModel"/>.
        /// </summary>
        /// <param name="row">
        /// The row which stores all requested data rows.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The parameter "row" is <b>null</b>.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// The given row is not from the table ILI_MODEL which is necessary to create an istance of
        /// ILI_MODEL
        /// </exception>
        /// <exception cref="ArgumentException">
        /// The connection which is stored inside the "row.Table.Connection" has to be an instance of
        /// "TBConnection".
        /// </exception>
        public IliModel(Row row)
        {
            if (row == null)
            {
                throw (new ArgumentNullException("row"));
            }

            // Case-insensitive table check. It keeps a row from another table from being wrapped
            // as a model.
            if (!String.Equals(row.Table.Name, IliModel.TABLE_NAME, StringComparison.OrdinalIgnoreCase))
            {
                throw (new ArgumentException("The given row is not from the table ILI_MODEL which is necessary to create an istance of ILI_MODEL", "row"));
            }

            if (!(row.Table.Connection is TBConnection))
            {
                throw (new ArgumentException("The connection stored inside the row.Table.Connection has to be an instance of TBConnection."));
            }

            this.row = row;
        }

        /// <summary>
        /// The cast is guaranteed by the type check in the row constructor.
        /// </summary>
        private TBConnection Connection
        {
            get
            {
                return ((TBConnection)this.row.Table.Connection);
            }
        }

        /// <summary>
        /// The getters read the in-memory row. The setters change only that row and do not save it.
        /// </summary>
        public long Id
        {
            get
            {
                return this.row.Attributes[ATTRIBUTE_ID].ValueLong;
            }

            set
            {
                this.row.Attributes[ATTRIBUTE_ID].Value = value;
            }
        }

        public bool Active
        {
            get
            {
                return this.row.Attributes[ATTRIBUTE_ACTIVE].ValueBool;
            }

            set
            {
                this.row.Attributes[ATTRIBUTE_ACTIVE].Value = value;
            }
        }

        public string Description
        {
            get
            {
                return this.row.Attributes[ATTRIBUTE_DESCRIPTION].ValueString;
            }

            set
            {
                this.row.Attributes[ATTRIBUTE_DESCRIPTION].Value = value;
            }
        }

        public string ModelName
        {
            get
            {
                return this.row.Attributes[ATTRIBUTE_MODEL_NAME].ValueString;
            }

            set
            {
                this.row.Attributes[ATTRIBUTE_MODEL_NAME].Value = value;
            }
        }

        public string Caption
        {
            get
            {
                return this.row.Attributes[ATTRIBUTE_CAPTION].ValueString;
            }

            set
            {
                this.row.Attributes[ATTRIBUTE_CAPTION].Value = value;
            }
        }

        public string ParentModelCaption
        {
            get
            {
                return this.row.Attributes[ATTRIBUTE_PARENT_MODEL_CAPTION].ValueString;
            }

            set
            {
                this.row.Attributes[ATTRIBUTE_PARENT_MODEL_CAPTION].Value = value;
            }
        }

        public long SortOrder
        {
            get
            {
                return this.row.Attributes[ATTRIBUTE_SORT_ORDER].ValueLong;
            }

            set
            {
                this.row.Attributes[ATTRIBUTE_SORT_ORDER].Value = value;
            }
        }

        /// <summary>
        /// Checks for referencing rows and gets related object <see cref="IliTopic"/>.
        /// </summary>
        /// <returns>
        /// Returns the object of the <see cref="IliTopic"/> class if there is a child value
        /// otherwise ("child missing") <b>null</b> is returned.
        /// </returns>
        public List<IliTopic> GetIliTopics()
        {
            // Loads the active topics whose ILI_MODEL_ID equals this model's id, ordered by
            // SORT_ORDER. No match gives an empty list, not null.
            return IliTopic.GetWithForeinKey("ILI_MODEL_ID", this.Id, IliModel.ATTRIBUTE_SORT_ORDER, this.Connection);
        }

        /// <summary>
        /// Loads the object <see cref="IliModel"/> from the database based on the given conditions.
        /// </summary>
        /// <param name="id">
        /// The id of the requested row from the database table.
        /// </param>
        /// <param name="connection">
        /// The valid connection object to the database.
        /// </param>
        /// <returns>
        /// Returns null if no data is available.
        /// </returns>
        ///
        /// <exception cref="System.ArgumentNullException">
        /// Parameter connection is null.
        /// </exception>
        /// <exception cref="TableNotFoundException">
        /// In the Autodesk.Map given connection couldn't found the requested table "ILI_MODEL".
        /// </exception>
        public static IliModel Get(long id, TBConnection connection)
        {
            if (connection == null)
            {
                throw (new ArgumentNullException("connection"));
            }

            DBTable table = TableFactory.GetFactory(connection).GetTable(TABLE_NAME);
            if (table == null)
            {
                throw (new TableNotFoundException(TABLE_NAME, connection));
            }

            // Primary-key lookup without the ACTIVE filter. An unknown id returns null.
            Row row = table.GetRow(id);
            if (row == null)
            {
                return null;
            }

            return new IliModel(row);
        }

        /// <summary>
        /// Loads all active objects <see cref="IliModel"/> from the database.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">
        /// Parameter connection is null.
        /// </exception>
        /// <exception cref="TableNotFoundException">
        /// In the Autodesk.Map given connection couldn't found the requested table "ILI_MODEL".
        /// </exception>
        public static List<IliModel> GetAll(TBConnection connection)
        {
            if (connection == null)
            {
                throw (new ArgumentNullException("connection"));
            }

            DBTable table = TableFactory.GetFactory(connection).GetTable(TABLE_NAME);
            if (table == null)
            {
                throw (new TableNotFoundException(TABLE_NAME, connection));
            }

            // Only active models (ACTIVE = 1). An empty table gives an empty list.
            Rows rows = table.GetRows(AdditionalWhereClause);
            List<IliModel> result = new List<IliModel>(rows.Count);
            foreach (Row row in rows)
            {
                result.Add(new IliModel(row));
            }

            return result;
        }

        /// <summary>
        /// Loads all active objects <see cref="IliModel"/> whose column matches the given id.
        /// </summary>
        public static List<IliModel> GetWithForeinKey(string columnName, long id, TBConnection connection)
        {
            return GetWithForeinKey(columnName, id, null, connection);
        }

        /// <summary>
        /// Loads all active objects <see cref="IliModel"/> whose column matches the given id,
        /// sorted by the given order clause.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">
        /// Parameter connection is null.
        /// </exception>
        /// <exception cref="TableNotFoundException">
        /// In the Autodesk.Map given connection couldn't found the requested table "ILI_MODEL".
        /// </exception>
        /// <exception cref="ArgumentException">
        /// The column name doesn't exist in the table.
        /// </exception>
        public static List<IliModel> GetWithForeinKey(string columnName, long id, string orderClause, TBConnection connection)
        {
            if (connection == null)
            {
                throw (new ArgumentNullException("connection"));
            }

            DBTable table = TableFactory.GetFactory(connection).GetTable(TABLE_NAME);
            if (table == null)
            {
                throw (new TableNotFoundException(TABLE_NAME, connection));
            }

            // Only the id is a bound parameter. The column name goes into the SQL text, so it must
            // be an existing column of ILI_MODEL.
            if (!((Table)table).Attributes.Contains(columnName))
            {
                throw (new ArgumentException("The specified column name doesn't exist in the database.", "columnName"));
            }

            // Example: "PARENT_ID" with the filter gives "PARENT_ID = :id AND ACTIVE = 1".
            string whereClause = columnName + " = :id";
            if (!string.IsNullOrEmpty(AdditionalWhereClause))
            {
                whereClause += " AND " + AdditionalWhereClause;
            }

            // Distinct rows are requested. A null order clause leaves the order to the database.
            Rows rows = table.GetRows(
                true,
                whereClause,
                new DataParameter[] { new DataParameter("id", DbDataType.NUMBER, id, ParameterDirection.Input) },
                orderClause);
            List<IliModel> result = new List<IliModel>(rows.Count);
            foreach (Row row in rows)
            {
                result.Add(new IliModel(row));
            }

            return result;
        }

        private static ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
