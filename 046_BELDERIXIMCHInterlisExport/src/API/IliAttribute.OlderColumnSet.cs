using System;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;

namespace BELDERIX.IM.CH.InterlisExport.API
{
    public partial class IliAttribute
    {

        /// <summary>
        /// Gets the additional where clause which will be used in <see cref="GetAll"/> and <see
        /// cref="GetWithForeinKey(string,long)"/>. So it will return only rows from the database
        /// table which matches the given condition in this constant ("&lt;columnName&gt; = 1") or "".
        /// </summary>
        private const string AdditionalWhereClause = "ACTIVE = 1";

        /// <summary>
        /// Must match row.Table.Name, ignoring case, for the row constructor to accept a row.
        /// </summary>
        public const string TABLE_NAME = "ILI_ATTRIBUTE";

        /// <summary>
        /// Set either by the row constructor or, when auto-creation is on, by the parameterless
        /// constructor.
        /// </summary>
        private readonly Row row;

        public const string ATTRIBUTE_ID = "ID";

        public const string ATTRIBUTE_ACTIVE = "ACTIVE";

        public const string ATTRIBUTE_F_ATTRIBUTE_NAME = "F_ATTRIBUTE_NAME";

        public const string ATTRIBUTE_ILI_ATTRIBUTE_NAME = "ILI_ATTRIBUTE_NAME";

        public const string ATTRIBUTE_IS_EDITABLE = "IS_EDITABLE";

        public const string ATTRIBUTE_PERSIST = "PERSIST";

        public const string ATTRIBUTE_JOB_ID = "JOB_ID";

        public const string ATTRIBUTE_SORT_ORDER = "SORT_ORDER";

        /// <summary>
        /// Initializes a new instance of the class <see cref="IliAttribute"/>. Connection: <see
        /// cref="API.ConnectionFactory.CreateNew()"/>
        /// </summary>
        public IliAttribute()
        {
            // With auto-creation on, a fresh connection is opened and a new row is added to
            // ILI_ATTRIBUTE. With it off, the instance holds no row.
            if (AutoCreateObjectWithoutConnection)
            {
                // If ILI_ATTRIBUTE is missing from the new connection, GetTable's result is
                // dereferenced here without a check.
                this.row = TableFactory.GetFactory(API.ConnectionFactory.CreateNew()).GetTable(TABLE_NAME).AddRow();
            }
        }

        /// <summary>
        /// Initializes a new instance of the class <see cref="IliAttribute"/>.
        /// </summary>
        /// <param name="row">
        /// The row which stores all requested data rows.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The parameter "row" is <b>null</b>.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// The given row is not from the table ILI_ATTRIBUTE which is necessary to create an istance
        /// of ILI_ATTRIBUTE
        /// </exception>
        /// <exception cref="ArgumentException">
        /// The connection which is stored inside the "row.Table.Connection" has to be an instance of
        /// "TBConnection".
        /// </exception>
        public IliAttribute(Row row)
        {
            if (row == null)
            {
                throw (new ArgumentNullException("row"));
            }

            // The comparison ignores case, so the table name's spelling in the database does not
            // matter.
            if (!String.Equals(row.Table.Name, IliAttribute.TABLE_NAME, StringComparison.OrdinalIgnoreCase))
            {
                throw (new ArgumentException("The given row is not from the table ILI_ATTRIBUTE which is necessary to create an istance of ILI_ATTRIBUTE", "row"));
            }

            // Guarantees the cast in the Connection property.
            if (!(row.Table.Connection is TBConnection))
            {
                throw (new ArgumentException("The connection stored inside the row.Table.Connection has to be an instance of TBConnection."));
            }

            this.row = row;
        }

        private TBConnection Connection
        {
            get
            {
                return ((TBConnection)this.row.Table.Connection);
            }
        }

        /// <summary>
        /// The properties read and write the live row only. Nothing is saved here.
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
                return (this.row.Attributes[ATTRIBUTE_ACTIVE].ValueBool);
            }

            set
            {
                this.row.Attributes[ATTRIBUTE_ACTIVE].Value = value;
            }
        }

        public string FAttributeName
        {
            get
            {
                return (this.row.Attributes[ATTRIBUTE_F_ATTRIBUTE_NAME].ValueString);
            }

            set
            {
                this.row.Attributes[ATTRIBUTE_F_ATTRIBUTE_NAME].Value = value;
            }
        }

        public string IliAttributeName
        {
            get
            {
                return (this.row.Attributes[ATTRIBUTE_ILI_ATTRIBUTE_NAME].ValueString);
            }

            set
            {
                this.row.Attributes[ATTRIBUTE_ILI_ATTRIBUTE_NAME].Value = value;
            }
        }

        public bool IsEditable
        {
            get
            {
                return (this.row.Attributes[ATTRIBUTE_IS_EDITABLE].ValueBool);
            }

            set
            {
                this.row.Attributes[ATTRIBUTE_IS_EDITABLE].Value = value;
            }
        }

        public bool Persist
        {
            get
            {
                return (this.row.Attributes[ATTRIBUTE_PERSIST].ValueBool);
            }

            set
            {
                this.row.Attributes[ATTRIBUTE_PERSIST].Value = value;
            }
        }

        public long JobId
        {
            get
            {
                return (this.row.Attributes[ATTRIBUTE_JOB_ID].ValueLong);
            }

            set
            {
                this.row.Attributes[ATTRIBUTE_JOB_ID].Value = value;
            }
        }

        public long SortOrder
        {
            get
            {
                return (this.row.Attributes[ATTRIBUTE_SORT_ORDER].ValueLong);
            }

            set
            {
                this.row.Attributes[ATTRIBUTE_SORT_ORDER].Value = value;
            }
        }

        /// <summary>
        /// Loads the object <see cref="IliAttribute"/> from the database based on the given conditions.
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
        /// In the Autodesk.Map given connection couldn't found the requested table "ILI_ATTRIBUTE".
        /// </exception>
        public static IliAttribute Get(long id, TBConnection connection)
        {
            if (connection == null)
            {
                throw (new ArgumentNullException("connection"));
            }

            DBTable table = TableFactory.GetFactory(connection).GetTable(IliAttribute.TABLE_NAME);

            if (table == null)
            {
                throw (new TableNotFoundException(IliAttribute.TABLE_NAME, connection));
            }

            // Primary-key lookup with no ACTIVE filter. An unknown id returns null, which
            // GetIliAttribute passes on to its callers.
            Row row = table.GetRow(id);

            if (row == null)
            {
                return null;
            }

            return new IliAttribute(row);
        }
    }
}
