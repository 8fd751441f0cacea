namespace BELDERIX.IM.CH.InterlisExport.API
{
    using System;
    using System.Collections.Generic;

    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.Provider;

    /// <summary>
    /// Represents a row of the db-table ILI_LABELDEF.
    /// </summary>
    public class IliLabelDef
    {
        #region Determinations

        /// <summary> 
        /// The name of the table which holds the same name as the class.
        /// </summary>
        public const string TABLE_NAME = "ILI_LABELDEF";

        /// <summary>
        /// Null means no extra filter, so label definitions are returned regardless of any status
        /// column.
        /// </summary>
        private const string AdditionalWhereClause = null;

        #endregion

        #region Members

        /// <summary>
        /// Named after the declaring type, so the same line works unchanged in every table class.
        /// </summary>
        private static log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Every property reads and writes through this row. The parameterless constructor leaves
        /// it null, so every property and relation getter on such an instance throws a
        /// NullReferenceException.
        /// </summary>
        private readonly Row row;

        #endregion

        #region Attribute

        /// <summary>
        /// Stores constant values for the table attributes (column names).
        /// </summary>
        public const string ATTRIBUTE_ID = "ID";
        public const string ATTRIBUTE_HORIZONTAL_ALIGNMENT = "HORIZONTAL_ALIGNMENT";
        public const string ATTRIBUTE_ILI_LABELDEF_NAME = "ILI_LABELDEF_NAME";
        public const string ATTRIBUTE_ILI_TABLE_ID = "ILI_TABLE_ID";
        public const string ATTRIBUTE_SORT_ORDER = "SORT_ORDER";
        public const string ATTRIBUTE_TB_LABELDEF_ID = "TB_LABELDEF_ID";
        public const string ATTRIBUTE_VERTICAL_ALIGNMENT = "VERTICAL_ALIGNMENT";

        #endregion

        #region Constructors / Factories

        /// <summary>
        /// Creates an new empty instance of ILI_LABELDEF.
        /// </summary>
        public IliLabelDef()
        {

        }

        /// <summary>
        /// Creates an new instance of ILI_LABELDEF from the given row.
        /// </summary>
        /// <param name="row">The row from which the attributes should be taken.</param>
        public IliLabelDef(Row row)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }

            // ensure the row is from the correct table
            if (!string.Equals(row.Table.Name, TABLE_NAME, StringComparison.OrdinalIgnoreCase))
            {
                // The name check ignores case, which matches how the other table classes compare
                // names.
                throw new ArgumentException("The given row is not from the table ILI_LABELDEF which is necessary to create an istance of ILI_LABELDEF", "row");
            }

            // check if the connection is from type TBConnection
            if (row.Table.Connection is TBConnection == false)
            {
                // Required because the relation getters cast the row's connection to TBConnection
                // without checking.
                throw new ArgumentException("The connection stored inside the row.Table.Connection has to be an instance of TBConnection.");
            }

            this.row = row;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the connection of the row.
        /// </summary>
        private TBConnection Connection
        {
            // Safe only for instances built from a row. The constructor already checked that the
            // connection is a TBConnection.
            get { return (TBConnection)row.Table.Connection; }
        }

        /// <summary>
        /// Gets or Sets the value of the Id property in the row.
        /// </summary>
        public Int64 Id
        {
            get { return row.Attributes[ATTRIBUTE_ID].ValueLong; }
            set { row.Attributes[ATTRIBUTE_ID].Value = value; }
        }
        /// <summary>
        /// Gets or Sets the value of the HorizontalAlignment property in the row.
        /// </summary>
        public Int64 HorizontalAlignment
        {
            // The alignment is stored and returned as a raw integer code. No mapping to named
            // values is applied here.
            get { return row.Attributes[ATTRIBUTE_HORIZONTAL_ALIGNMENT].ValueLong; }
            set { row.Attributes[ATTRIBUTE_HORIZONTAL_ALIGNMENT].Value = value; }
        }
        /// <summary>
        /// Gets or Sets the value of the IliLabelDefName property in the row.
        /// </summary>
        public String IliLabelDefName
        {
            get { return row.Attributes[ATTRIBUTE_ILI_LABELDEF_NAME].ValueString; }
            set { row.Attributes[ATTRIBUTE_ILI_LABELDEF_NAME].Value = value; }
        }
        /// <summary>
        /// Gets or Sets the value of the IliTableId property in the row.
        /// </summary>
        public Int64 IliTableId
        {
            get { return row.Attributes[ATTRIBUTE_ILI_TABLE_ID].ValueLong; }
            set { row.Attributes[ATTRIBUTE_ILI_TABLE_ID].Value = value; }
        }
        /// <summary>
        /// Gets or Sets the value of the SortOrder property in the row.
        /// </summary>
        public Int64 SortOrder
        {
            get { return row.Attributes[ATTRIBUTE_SORT_ORDER].ValueLong; }
            set { row.Attributes[ATTRIBUTE_SORT_ORDER].Value = value; }
        }
        /// <summary>
        /// Gets or Sets the value of the TbLabelDefId property in the row.
        /// </summary>
        public Int64 TbLabelDefId
        {
            // Read as a long. The Value getters decide what comes back for a database null, so a
            // null column is not told apart here.
            get { return row.Attributes[ATTRIBUTE_TB_LABELDEF_ID].ValueLong; }
            set { row.Attributes[ATTRIBUTE_TB_LABELDEF_ID].Value = value; }
        }
        /// <summary>
        /// Gets or Sets the value of the VerticalAlignment property in the row.
        /// </summary>
        public Int64 VerticalAlignment
        {
            get { return row.Attributes[ATTRIBUTE_VERTICAL_ALIGNMENT].ValueLong; }
            set { row.Attributes[ATTRIBUTE_VERTICAL_ALIGNMENT].Value = value; }
        }
        #endregion
        #region Serialized Collection Relations

        /// <summary>
        /// Gets the serialized collection relation ILI_ATTRIBUTE.
        /// </summary>
        /// <returns>A list of all corresponding ILI_ATTRIBUTE</returns>
        public List<IliAttribute> GetIliAttributes()
        {
            // IliAttribute's query adds ACTIVE = 1, so inactive attributes of this label are left
            // out, sorted by their SORT_ORDER.
            return IliAttribute.GetWithForeinKey("ILI_LABELDEF_ID", this.Id, IliAttribute.ATTRIBUTE_SORT_ORDER, this.Connection);
        }

        #endregion

        #region Foreign Key Collection Relations

        /// <summary>
        /// Gets the foreign key relation IliTable.
        /// </summary>
        /// <returns>The corresponding IliTable.</returns>
        public IliTable GetIliTable()
        {
            // Returns null if no IliTable row has this id.
            return IliTable.Get(this.IliTableId, this.Connection);
        }


        #endregion




        #region Get
        /// <summary>
        /// Gets an instance of ILI_LABELDEF with a particular id.
        /// </summary>
        /// <param name="id">The id of the instance which should be created.</param>
        /// <param name="connection">The database connection.</param>
        /// <returns>null if the id does not exist otherwise an instance of ILI_LABELDEF.</returns>
        public static IliLabelDef Get(long id, TBConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            DBTable table = TableFactory.GetFactory(connection).GetTable(IliLabelDef.TABLE_NAME);
            if (table == null)
            {
                throw new TableNotFoundException(IliLabelDef.TABLE_NAME, connection);
            }

            // A missing id gives null rather than an exception, so callers must check for null.
            Row row = table.GetRow(id);
            if (row == null)
            {
                return null;
            }

            return new IliLabelDef(row);
        }

        /// <summary>
        /// Gets all instances of ILI_LABELDEF.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        /// <returns>A list containing all instances of ILI_LABELDEF.</returns>
        public static List<IliLabelDef> GetAll(TBConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            DBTable table = TableFactory.GetFactory(connection).GetTable(IliLabelDef.TABLE_NAME);
            if (table == null)
            {
                throw new TableNotFoundException(IliLabelDef.TABLE_NAME, connection);
            }

            // Returns every row, because there is no extra filter. An empty table gives an empty
            // list.
            Rows rows = table.GetRows(AdditionalWhereClause);
            List<IliLabelDef> result = new List<IliLabelDef>(rows.Count);
            foreach (Row row in rows)
            {
                result.Add(new IliLabelDef(row));
            }

            return result;
        }

        /// <summary>
        /// Gets the values which are stored with a particular id in the column with the given name.
        /// </summary>
        /// <param name="columnName">The column name of the column which contains the id.</param>
        /// <param name="id">The id of the items which should be fetched.</param>
        /// <param name="connection">The database connection.</param>
        /// <returns>A list containing all instances of ILI_LABELDEF with the given foreign id.</returns>
        public static List<IliLabelDef> GetWithForeinKey(string columnName, long id, TBConnection connection)
        {
            return GetWithForeinKey(columnName, id, null, connection);
        }
        /// <summary>
        /// Gets the values which are stored with a particular id in the column with the given name.
        /// </summary>
        /// <param name="columnName">The column name of the column which contains the id.</param>
        /// <param name="id">The id of the items which should be fetched.</param>
        /// <param name="orderClause">The order by clause</param>
        /// <param name="connection">The database connection.</param>
        /// <returns>A list containing all instances of ILI_LABELDEF with the given foreign id.</returns>
        public static List<IliLabelDef> GetWithForeinKey(string columnName, long id, string orderClause, TBConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            DBTable table = TableFactory.GetFactory(connection).GetTable(IliLabelDef.TABLE_NAME);
            if (table == null)
            {
                throw new TableNotFoundException(IliLabelDef.TABLE_NAME, connection);
            }
            // The column name is concatenated into the SQL, so it must match a real column of the
            // table. Otherwise this throws before any query is run.
            if (!table.Attributes.Contains(columnName))
            {
                throw new ArgumentException("The specified column name doesn't exist in the database.", "columnName");
            }

            string whereClause = columnName + " = :id";
            if (!string.IsNullOrEmpty(AdditionalWhereClause))
            {
                whereClause += " AND " + AdditionalWhereClause;
            }

            // Bound as an integer, for example "ILI_TABLE_ID = :id" with id 42.
            DataParameter parameter = new DataParameter("id", DbDataType.Integer, id, System.Data.ParameterDirection.Input);
            Rows rows = table.GetRows(true, whereClause, new DataParameter[] { parameter }, orderClause);
            List<IliLabelDef> result = new List<IliLabelDef>(rows.Count);
            foreach (Row row in rows)
            {
                result.Add(new IliLabelDef(row));
            }

            return result;
        }

        #endregion
    }
}
