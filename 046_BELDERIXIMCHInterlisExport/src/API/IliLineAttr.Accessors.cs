using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using System.Data;

namespace BELDERIX.IM.CH.InterlisExport.API
{
    public partial class IliLineAttr
    {

        /// <summary>
        /// Gets the additional where clause which will be used in <see cref="GetAll"/> and <see
        /// cref="GetWithForeinKey(string,long,TBConnection)"/>. So it will return only rows from the database
        /// table which matches the given condition in this constant ("&lt;columnName&gt; = 1") or "".
        /// </summary>
        private const string AdditionalWhereClause = "ACTIVE = 1";

        /// <summary>
        /// Represents the const name to the database table: ILI_LINEATTR.
        /// </summary>
        public const string TABLE_NAME = "ILI_LINEATTR";

        /// <summary>
        /// The backing row for every property below. It is readonly and set only by the row
        /// constructor. An instance made with the parameterless constructor holds no row.
        /// </summary>
        private readonly Row row;

        /// <summary>
        /// Initializes a new instance of the class <see cref="IliLineAttr"/> without a row.
        /// </summary>
        public IliLineAttr()
        {
        }

        /// <summary>
        /// Initializes a new instance of the class <see cref="IliLineAttr"/>.
        /// </summary>
        /// <param name="row">
        /// The row which stores all requested data rows.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The parameter "row" is <b>null</b>.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// The given row is not from the table ILI_LINEATTR which is necessary to create an istance
        /// of ILI_LINEATTR
        /// </exception>
        /// <exception cref="ArgumentException">
        /// The connection which is stored inside the "row.Table.Connection" has to be an instance of
        /// "TBConnection".
        /// </exception>
        public IliLineAttr(Row row)
        {
            // Checked first, because the later checks dereference row.Table.
            if (row == null)
            {
                throw (new ArgumentNullException("row"));
            }

            // Table names are compared ignoring case, so "ili_lineattr" is accepted as well as
            // "ILI_LINEATTR".
            if (!String.Equals(row.Table.Name, IliLineAttr.TABLE_NAME, StringComparison.OrdinalIgnoreCase))
            {
                throw (new ArgumentException("The given row is not from the table ILI_LINEATTR which is necessary to create an istance of ILI_LINEATTR", "row"));
            }

            // This check lets the Connection property below cast without a type test. Every
            // accessor relies on the checks in this constructor having passed.
            if (!(row.Table.Connection is TBConnection))
            {
                throw (new ArgumentException("The connection stored inside the row.Table.Connection has to be an instance of TBConnection."));
            }

            this.row = row;
        }

        /// <summary>
        /// Cannot fail with an invalid cast: the constructor rejected any row whose connection is
        /// not a TBConnection.
        /// </summary>
        private TBConnection Connection
        {
            get
            {
                return ((TBConnection)this.row.Table.Connection);
            }
        }

        /// <summary>
        /// Every accessor reads and writes the live row by column name. A setter changes the row in
        /// memory only; nothing here saves it to the database.
        /// </summary>
        public long Id
        {
            get
            {
                return (this.row.Attributes[ATTRIBUTE_ID].ValueLong);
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
                return (this.row.Attributes[IliLineAttr.ATTRIBUTE_ACTIVE].ValueBool);
            }

            set
            {
                this.row.Attributes[IliLineAttr.ATTRIBUTE_ACTIVE].Value = value;
            }
        }

        public long IliAttributeId
        {
            get
            {
                return (this.row.Attributes[IliLineAttr.ATTRIBUTE_ILI_ATTRIBUTE_ID].ValueLong);
            }

            set
            {
                this.row.Attributes[IliLineAttr.ATTRIBUTE_ILI_ATTRIBUTE_ID].Value = value;
            }
        }

        public string IliName
        {
            get
            {
                return (this.row.Attributes[IliLineAttr.ATTRIBUTE_ILI_NAME].ValueString);
            }

            set
            {
                this.row.Attributes[IliLineAttr.ATTRIBUTE_ILI_NAME].Value = value;
            }
        }

        public long IliTableId
        {
            get
            {
                return (this.row.Attributes[IliLineAttr.ATTRIBUTE_ILI_TABLE_ID].ValueLong);
            }

            set
            {
                this.row.Attributes[IliLineAttr.ATTRIBUTE_ILI_TABLE_ID].Value = value;
            }
        }

        public string IliType
        {
            get
            {
                return (this.row.Attributes[IliLineAttr.ATTRIBUTE_ILI_TYPE].ValueString);
            }

            set
            {
                this.row.Attributes[IliLineAttr.ATTRIBUTE_ILI_TYPE].Value = value;
            }
        }

        public bool Optional
        {
            get
            {
                return (this.row.Attributes[IliLineAttr.ATTRIBUTE_OPTIONAL].ValueBool);
            }

            set
            {
                this.row.Attributes[IliLineAttr.ATTRIBUTE_OPTIONAL].Value = value;
            }
        }

        public string SelectStatement
        {
            get
            {
                return (this.row.Attributes[IliLineAttr.ATTRIBUTE_SELECT_STATEMENT].ValueString);
            }

            set
            {
                this.row.Attributes[IliLineAttr.ATTRIBUTE_SELECT_STATEMENT].Value = value;
            }
        }

        public long SortOrder
        {
            get
            {
                return (this.row.Attributes[IliLineAttr.ATTRIBUTE_SORT_ORDER].ValueLong);
            }

            set
            {
                this.row.Attributes[IliLineAttr.ATTRIBUTE_SORT_ORDER].Value = value;
            }
        }

        /// <summary>
        /// Checks for referencing rows and gets the FK object (<see cref="IliAttribute"/>) from the column IliAttributeId.
        /// </summary>
        /// <returns>
        /// Returns the object of the <see cref="IliAttribute"/> class if there is a FK value
        /// otherwise ("parent missing" or "one or more value is NULL") <b>null</b> is returned.
        /// </returns>
        public IliAttribute GetIliAttribute()
        {            
            // Looks up the parent by the stored key. If no row has that id, Get returns null
            // rather than throwing.
            return (IliAttribute.Get(this.IliAttributeId, this.Connection));
        }

        public string TbName
        {
            get
            {
                return (this.row.Attributes[IliLineAttr.ATTRIBUTE_TB_NAME].ValueString);
            }

            set
            {
                this.row.Attributes[IliLineAttr.ATTRIBUTE_TB_NAME].Value = value;
            }
        }

        /// <summary>
        /// Checks for referencing rows and gets the FK object (<see cref="IliTable"/>) from the column IliTableId.
        /// </summary>
        /// <returns>
        /// Returns the object of the <see cref="IliTable"/> class if there is a FK value
        /// otherwise ("parent missing" or "one or more value is NULL") <b>null</b> is returned.
        /// </returns>
        public IliTable GetIliTable()
        {            
            // Same lookup as GetIliAttribute, against ILI_TABLE. A missing parent row gives null.
            return (IliTable.Get(this.IliTableId, this.Connection));
        }

        /// <summary>
        /// Loads the object <see cref="IliLineAttr"/> from the database based on the given conditions.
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
        /// In the Autodesk.Map given connection couldn't found the requested table "ILI_LINEATTR".
        /// </exception>
        public static IliLineAttr Get(long id, TBConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            // The table is resolved through the connection's factory on every call, so a
            // connection without ILI_LINEATTR fails here, not at construction time.
            DBTable table = TableFactory.GetFactory(connection).GetTable(IliLineAttr.TABLE_NAME);

            if (table == null)
            {
                throw new TableNotFoundException(IliLineAttr.TABLE_NAME, connection);
            }

            // Looked up by primary key with no ACTIVE filter, so inactive rows are returned too,
            // unlike GetAll.
            Row row = table.GetRow(id);

            // An unknown id is not an error: it returns null, so callers must check the result.
            if (row == null)
            {
                return null;
            }

            return new IliLineAttr(row);
        }

        /// <summary>
        /// Loads all active objects <see cref="IliLineAttr"/> from the database.
        /// </summary>
        /// <param name="connection">
        /// The valid connection object to the database.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// Parameter connection is null.
        /// </exception>
        /// <exception cref="TableNotFoundException">
        /// In the Autodesk.Map given connection couldn't found the requested table "ILI_LINEATTR".
        /// </exception>
        public static List<IliLineAttr> GetAll(TBConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            DBTable table = TableFactory.GetFactory(connection).GetTable(IliLineAttr.TABLE_NAME);

            if (table == null)
            {
                throw new TableNotFoundException(IliLineAttr.TABLE_NAME, connection);
            }

            // Only rows with ACTIVE = 1 are loaded. If none match, the result is an empty list,
            // not null.
            Rows rows = table.GetRows(AdditionalWhereClause);
            // Sized from the row count so the list does not grow while it is filled.
            List<IliLineAttr> result = new List<IliLineAttr>(rows.Count);
            foreach (Row row in rows)
            {
                result.Add(new IliLineAttr(row));
            }

            return result;
        }

        /// <summary>
        /// Loads all active objects <see cref="IliLineAttr"/> whose column matches the given id.
        /// </summary>
        public static List<IliLineAttr> GetWithForeinKey(string columnName, long id, TBConnection connection)
        {
            // A null order clause leaves the order of the rows to the database.
            return GetWithForeinKey(columnName, id, null, connection);
        }

        /// <summary>
        /// Loads all active objects <see cref="IliLineAttr"/> whose column matches the given id,
        /// sorted by the given order clause.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">
        /// Parameter connection is null.
        /// </exception>
        /// <exception cref="TableNotFoundException">
        /// In the Autodesk.Map given connection couldn't found the requested table "ILI_LINEATTR".
        /// </exception>
        /// <exception cref="ArgumentException">
        /// The column name doesn't exist in the table.
        /// </exception>
        public static List<IliLineAttr> GetWithForeinKey(string columnName, long id, string orderClause, TBConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            DBTable table = TableFactory.GetFactory(connection).GetTable(IliLineAttr.TABLE_NAME);

            if (table == null)
            {
                throw new TableNotFoundException(IliLineAttr.TABLE_NAME, connection);
            }

            // The column name is concatenated into the SQL text and only the id is bound. This
            // check restricts it to a column that actually exists in the table.
            if (!((Table)table).Attributes.Contains(columnName))
            {
                throw new ArgumentException("The specified column name doesn't exist in the database.", "columnName");
            }

            // Example: columnName "ILI_TABLE_ID" gives "ILI_TABLE_ID = :id AND ACTIVE = 1".
            string whereClause = columnName + " = :id";
            // The guard keeps the query valid if the active filter constant is ever set to "".
            if (!string.IsNullOrEmpty(AdditionalWhereClause))
            {
                whereClause += " AND " + AdditionalWhereClause;
            }

            // The first argument asks for distinct rows. The id is passed as a NUMBER parameter
            // named "id", which matches ":id" in the where clause.
            Rows rows = table.GetRows(
                true,
                whereClause,
                new DataParameter[] { new DataParameter("id", DbDataType.NUMBER, id, ParameterDirection.Input) },
                orderClause);
            List<IliLineAttr> result = new List<IliLineAttr>(rows.Count);
            foreach (Row row in rows)
            {
                result.Add(new IliLineAttr(row));
            }

            return result;
        }
    }
}
