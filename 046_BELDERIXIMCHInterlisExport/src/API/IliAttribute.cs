namespace BELDERIX.IM.CH.InterlisExport.API
{
    using System;
    using System.Collections.Generic;

    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.Provider;

    /// <summary>
    /// Represents a row of the db-table ILI_ATTRIBUTE.
    /// </summary>
    public class IliAttribute
    {
        #region Determinations

        /// <summary> 
        /// The name of the table which holds the same name as the class.
        /// </summary>
        public const string TABLE_NAME = "ILI_ATTRIBUTE";

        /// <summary>
        /// Every GetAll and GetWithForeinKey call ANDs this filter in, so rows with ACTIVE other
        /// than 1 never come back from those lookups. Get by id ignores it and still returns
        /// inactive rows.
        /// </summary>
        private const string AdditionalWhereClause = "ACTIVE = 1";

        #endregion

        #region Members

        /// <summary>
        /// Named after the declaring type through reflection, so a copy of this line in another
        /// class logs under that class without an edit.
        /// </summary>
        private static log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The only state of the instance. Every property reads and writes straight through to this
        /// row, so there is no cached copy to get out of sync.
        /// </summary>
        private readonly Row row;

        #endregion

        #region Attribute

        /// <summary>
        /// Stores constant values for the table attributes (column names).
        /// </summary>
        public const string ATTRIBUTE_ID = "ID";
        public const string ATTRIBUTE_ACTIVE = "ACTIVE";
        public const string ATTRIBUTE_ILI_LABELDEF_ID = "ILI_LABELDEF_ID";
        public const string ATTRIBUTE_ILI_NAME = "ILI_NAME";
        public const string ATTRIBUTE_ILI_PATTERN = "ILI_PATTERN";
        public const string ATTRIBUTE_ILI_TABLE_ID = "ILI_TABLE_ID";
        public const string ATTRIBUTE_ILI_TYPE = "ILI_TYPE";
        public const string ATTRIBUTE_OPTIONAL = "OPTIONAL";
        public const string ATTRIBUTE_SELECT_STATEMENT = "SELECT_STATEMENT";
        public const string ATTRIBUTE_SORT_ORDER = "SORT_ORDER";
        public const string ATTRIBUTE_SPATIAL_RELATE = "SPATIAL_RELATE";
        public const string ATTRIBUTE_TB_NAME = "TB_NAME";

        #endregion

        #region Constructors / Factories

        /// <summary>
        /// Creates an new empty instance of ILI_ATTRIBUTE.
        /// </summary>
        public IliAttribute()
        {

        }

        /// <summary>
        /// Creates an new instance of ILI_ATTRIBUTE from the given row.
        /// </summary>
        /// <param name="row">The row from which the attributes should be taken.</param>
        public IliAttribute(Row row)
        {
            // Checked first because every later check dereferences row.Table.
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }

            // ensure the row is from the correct table
            if (!string.Equals(row.Table.Name, TABLE_NAME, StringComparison.OrdinalIgnoreCase))
            {
                // The name is compared ignoring case, so a row from a table reported as
                // "ili_attribute" is accepted too.
                throw new ArgumentException("The given row is not from the table ILI_ATTRIBUTE which is necessary to create an istance of ILI_ATTRIBUTE", "row");
            }

            // check if the connection is from type TBConnection
            if (row.Table.Connection is TBConnection == false)
            {
                // The private Connection property casts without a check, and the relation getters
                // hand that connection to other classes' Get methods. Rejecting other connection
                // types here keeps that cast from failing later.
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
            // This cast cannot fail for an instance built from a row, because the constructor
            // already checked the type. An instance built with the empty constructor has no row,
            // so this throws a NullReferenceException.
            get { return (TBConnection)row.Table.Connection; }
        }

        /// <summary>
        /// Gets or Sets the value of the Id property in the row.
        /// </summary>
        public Int64 Id
        {
            // Every property indexes the row by column name. A renamed or missing column fails at
            // the first access, not when the instance is built.
            get { return row.Attributes[ATTRIBUTE_ID].ValueLong; }
            set { row.Attributes[ATTRIBUTE_ID].Value = value; }
        }
        /// <summary>
        /// Gets or Sets the value of the Active property in the row.
        /// </summary>
        public Boolean Active
        {
            get { return row.Attributes[ATTRIBUTE_ACTIVE].ValueBool; }
            set { row.Attributes[ATTRIBUTE_ACTIVE].Value = value; }
        }
        /// <summary>
        /// Gets or Sets the value of the IliLabelId property in the row.
        /// </summary>
        public Int64 IliLabelId
        {
            get { return row.Attributes[ATTRIBUTE_ILI_LABELDEF_ID].ValueLong; }
            set { row.Attributes[ATTRIBUTE_ILI_LABELDEF_ID].Value = value; }
        }
        /// <summary>
        /// Gets or Sets the value of the IliName property in the row.
        /// </summary>
        public String IliName
        {
            get { return row.Attributes[ATTRIBUTE_ILI_NAME].ValueString; }
            set { row.Attributes[ATTRIBUTE_ILI_NAME].Value = value; }
        }
        /// <summary>
        /// Gets or Sets the value of the IliPattern property in the row.
        /// </summary>
        public String IliPattern
        {
            get { return row.Attributes[ATTRIBUTE_ILI_PATTERN].ValueString; }
            set { row.Attributes[ATTRIBUTE_ILI_PATTERN].Value = value; }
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
        /// Gets or Sets the value of the IliType property in the row.
        /// </summary>
        public String IliType
        {
            get { return row.Attributes[ATTRIBUTE_ILI_TYPE].ValueString; }
            set { row.Attributes[ATTRIBUTE_ILI_TYPE].Value = value; }
        }
        /// <summary>
        /// Gets or Sets the value of the Optional property in the row.
        /// </summary>
        public Boolean Optional
        {
            get { return row.Attributes[ATTRIBUTE_OPTIONAL].ValueBool; }
            set { row.Attributes[ATTRIBUTE_OPTIONAL].Value = value; }
        }
        /// <summary>
        /// Gets or Sets the value of the SelectStatement property in the row.
        /// </summary>
        public String SelectStatement
        {
            get { return row.Attributes[ATTRIBUTE_SELECT_STATEMENT].ValueString; }
            set { row.Attributes[ATTRIBUTE_SELECT_STATEMENT].Value = value; }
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
        /// Gets or Sets the value of the SpatialRelate property in the row.
        /// </summary>
        public String SpatialRelate
        {
            get { return row.Attributes[ATTRIBUTE_SPATIAL_RELATE].ValueString; }
            set { row.Attributes[ATTRIBUTE_SPATIAL_RELATE].Value = value; }
        }
        /// <summary>
        /// Gets or Sets the value of the TbName property in the row.
        /// </summary>
        public String TbName
        {
            get { return row.Attributes[ATTRIBUTE_TB_NAME].ValueString; }
            set { row.Attributes[ATTRIBUTE_TB_NAME].Value = value; }
        }

        #endregion
        #region Foreign Key Collection Relations

        /// <summary>
        /// Gets the foreign key relation IliLabeldef.
        /// </summary>
        /// <returns>The corresponding IliLabeldef.</returns>
        public IliLabelDef GetIliLabeldef()
        {
            // Returns null when no label definition has this id. The lookup goes by id, so it does
            // not filter on ACTIVE.
            return IliLabelDef.Get(this.IliLabelId, this.Connection);
        }

        /// <summary>
        /// Gets the foreign key relation IliTable.
        /// </summary>
        /// <returns>The corresponding IliTable.</returns>
        public IliTable GetIliTable()
        {
            return IliTable.Get(this.IliTableId, this.Connection);
        }



        #endregion
        #region Serialized Collection Relations

        /// <summary>
        /// Gets the serialized collection relation ILI_LINEATTR.
        /// </summary>
        /// <returns>A list of all corresponding ILI_LINEATTR</returns>
        public List<IliLineAttr> GetIliLineattrs()
        {
            // Children come back sorted by their SORT_ORDER column. The constant comes from this
            // class but only names the column, so it works as long as ILI_LINEATTR also has a
            // SORT_ORDER column.
            return IliLineAttr.GetWithForeinKey("ILI_ATTRIBUTE_ID", this.Id, IliAttribute.ATTRIBUTE_SORT_ORDER, this.Connection);
        }


        #endregion

        #region Get
        /// <summary>
        /// Gets an instance of ILI_ATTRIBUTE with a particular id.
        /// </summary>
        /// <param name="id">The id of the instance which should be created.</param>
        /// <param name="connection">The database connection.</param>
        /// <returns>null if the id does not exist otherwise an instance of ILI_ATTRIBUTE.</returns>
        public static IliAttribute Get(long id, TBConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            // A missing table is an error and throws. A missing row is not an error and gives
            // null.
            DBTable table = TableFactory.GetFactory(connection).GetTable(IliAttribute.TABLE_NAME);
            if (table == null)
            {
                throw new TableNotFoundException(IliAttribute.TABLE_NAME, connection);
            }

            Row row = table.GetRow(id);
            if (row == null)
            {
                return null;
            }

            return new IliAttribute(row);
        }

        /// <summary>
        /// Gets all instances of ILI_ATTRIBUTE.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        /// <returns>A list containing all instances of ILI_ATTRIBUTE.</returns>
        public static List<IliAttribute> GetAll(TBConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            DBTable table = TableFactory.GetFactory(connection).GetTable(IliAttribute.TABLE_NAME);
            if (table == null)
            {
                throw new TableNotFoundException(IliAttribute.TABLE_NAME, connection);
            }

            // With the ACTIVE filter this returns active rows only, even though the summary says
            // all. An empty table gives an empty list, not null.
            Rows rows = table.GetRows(AdditionalWhereClause);
            List<IliAttribute> result = new List<IliAttribute>(rows.Count);
            foreach (Row row in rows)
            {
                result.Add(new IliAttribute(row));
            }

            return result;
        }

        /// <summary>
        /// Gets the values which are stored with a particular id in the column with the given name.
        /// </summary>
        /// <param name="columnName">The column name of the column which contains the id.</param>
        /// <param name="id">The id of the items which should be fetched.</param>
        /// <param name="connection">The database connection.</param>
        /// <returns>A list containing all instances of ILI_ATTRIBUTE with the given foreign id.</returns>
        public static List<IliAttribute> GetWithForeinKey(string columnName, long id, TBConnection connection)
        {
            // A null order clause leaves the order of the result to the database.
            return GetWithForeinKey(columnName, id, null, connection);
        }
        /// <summary>
        /// Gets the values which are stored with a particular id in the column with the given name.
        /// </summary>
        /// <param name="columnName">The column name of the column which contains the id.</param>
        /// <param name="id">The id of the items which should be fetched.</param>
        /// <param name="orderClause">The order by clause</param>
        /// <param name="connection">The database connection.</param>
        /// <returns>A list containing all instances of ILI_ATTRIBUTE with the given foreign id.</returns>
        public static List<IliAttribute> GetWithForeinKey(string columnName, long id, string orderClause, TBConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            DBTable table = TableFactory.GetFactory(connection).GetTable(IliAttribute.TABLE_NAME);
            if (table == null)
            {
                throw new TableNotFoundException(IliAttribute.TABLE_NAME, connection);
            }
            // The column name is pasted into the SQL text, so it is checked against the table's
            // real columns first. Only the id value is bound as a parameter.
            if (!table.Attributes.Contains(columnName))
            {
                throw new ArgumentException("The specified column name doesn't exist in the database.", "columnName");
            }

            // For example, columnName "ILI_TABLE_ID" gives "ILI_TABLE_ID = :id AND ACTIVE = 1".
            string whereClause = columnName + " = :id";
            if (!string.IsNullOrEmpty(AdditionalWhereClause))
            {
                whereClause += " AND " + AdditionalWhereClause;
            }

            DataParameter parameter = new DataParameter("id", DbDataType.Integer, id, System.Data.ParameterDirection.Input);
            Rows rows = table.GetRows(true, whereClause, new DataParameter[] { parameter }, orderClause);
            List<IliAttribute> result = new List<IliAttribute>(rows.Count);
            foreach (Row row in rows)
            {
                result.Add(new IliAttribute(row));
            }

            return result;
        }

        #endregion
    }
}
