using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using JetBrains.Annotations;
using log4net;

namespace BELDERIX.IM.CH.InterlisExport.API
{
    /// <summary>
    /// Marked serializable, yet its state is only the Row reference, and that alone is what a
    /// serializer would carry.
    /// </summary>
    [Serializable]
    public class IliTable
    {

        /// <summary>
        /// Gets the additional where clause which will be used in <see cref="GetAll"/> and <see
        /// cref="GetWithForeinKey(string,long,TBConnection)"/>. So it will return only rows from the database
        /// table which matches the given condition in this constant ("&lt;columnName&gt; = 1") or "".
        /// </summary>
        private const string AdditionalWhereClause = "ACTIVE = 1";

        /// <summary>
        /// Must match row.Table.Name, ignoring case, for the row constructor to accept a row.
        /// </summary>
        public const string TABLE_NAME = "ILI_TABLE";

        /// <summary>
        /// Backing row. It stays null when the parameterless constructor is used.
        /// </summary>
        private readonly Row row;



        public const string ATTRIBUTE_ID = "ID";

        public const string ATTRIBUTE_ACTIVE = "ACTIVE";

        public const string ATTRIBUTE_F_CLASS_NAME = "F_CLASS_NAME";

        public const string ATTRIBUTE_ILI_TABLE_NAME = "ILI_TABLE_NAME";

        public const string ATTRIBUTE_ILI_TOPIC_ID = "ILI_TOPIC_ID";

        public const string ATTRIBUTE_INSIDE_SELECT = "INSIDE_SELECT";



        public const string ATTRIBUTE_SCAN_FOR_CHILD = "SCAN_FOR_CHILD";

        public const string ATTRIBUTE_SCAN_FOR_PARENT = "SCAN_FOR_PARENT";

        public const string ATTRIBUTE_JOB_ID = "JOB_ID";

        public const string ATTRIBUTE_SELECT_STATEMENT = "SELECT_STATEMENT";

        public const string ATTRIBUTE_SORT_ORDER = "SORT_ORDER";

        public const string ATTRIBUTE_SPATIAL_RELATE = "SPATIAL_RELATE";


        /// <summary>
        /// Gets the structure of the mask which is saved in the column SPATIAL_RELATE.
        /// </summary>
        /// <returns>
        /// Returns the corresponding Spatial_Mask.Struct made from the string fromat which could be
        /// stored in the database column SPATIAL_RELATE (attribute <see
        /// cref="ATTRIBUTE_SPATIAL_RELATE"/>).
        /// </returns>
        [NotNull]
        public Spatial_Mask.Struct SpatialMask
        {
            // The mask is rebuilt from SPATIAL_RELATE on every read, so it reflects later changes
            // to SpatialRelate. Callers that read it often may want to keep the result.
            get
            {
                return (Spatial_Mask.GetStruct(this.SpatialRelate));
            }
        }



        /// <summary>
        /// Gets the reference object <see cref="FeatureClass"/> from the column FClassName.
        /// </summary>
        /// <returns>
        /// Returns the object of the <see cref="FeatureClass"/> class if there is a related value
        /// (feature class associated with the geometry type) otherwise <b>null</b> is returned.
        /// </returns>
        [CanBeNull]
        public FeatureClass FeatureClass
        {
            // Resolved by name through the connection each time. The result is marked CanBeNull
            // for when no feature class matches FClassName.
            get
            {
                // The lookup uses the current FClassName, so changing that property changes what
                // is returned here.
                return (this.Connection.FeatureClasses[this.FClassName]);
            }
        }


        /// <summary>
        /// Initializes a new instance of the class <see cref="IliTable"/> without a row.
        /// </summary>
        public IliTable()
        {
        }

        /// <summary>
        /// Initializes a new instance of the class <see cref="IliTable"/>.
        /// </summary>
        /// <param name="row">
        /// The row which stores all requested data rows.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The parameter "row" is <b>null</b>.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// The given row is not from the table ILI_TABLE which is necessary to create an istance of
        /// ILI_TABLE
        /// </exception>
        /// <exception cref="ArgumentException">
        /// The connection which is stored inside the "row.Table.Connection" has to be an instance of
        /// "TBConnection".
        /// </exception>
        public IliTable(Row row)
        {
            if (row == null)
            {
                throw (new ArgumentNullException("row"));
            }

            // Case-insensitive check that the row belongs to ILI_TABLE.
            if (!String.Equals(row.Table.Name, IliTable.TABLE_NAME, StringComparison.OrdinalIgnoreCase))
            {
                throw (new ArgumentException("The given row is not from the table ILI_TABLE which is necessary to create an istance of ILI_TABLE", "row"));
            }

            // This guarantees the cast in the Connection property below.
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
        /// All properties map one column each on the live row. The setters do not save anything.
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

        public string FClassName
        {
            get
            {
                return (this.row.Attributes[ATTRIBUTE_F_CLASS_NAME].ValueString);
            }

            set
            {
                this.row.Attributes[ATTRIBUTE_F_CLASS_NAME].Value = value;
            }
        }

        public string IliTableName
        {
            get
            {
                return (this.row.Attributes[ATTRIBUTE_ILI_TABLE_NAME].ValueString);
            }

            set
            {
                this.row.Attributes[ATTRIBUTE_ILI_TABLE_NAME].Value = value;
            }
        }

        public long IliTopicId
        {
            get
            {
                return (this.row.Attributes[ATTRIBUTE_ILI_TOPIC_ID].ValueLong);
            }

            set
            {
                this.row.Attributes[ATTRIBUTE_ILI_TOPIC_ID].Value = value;
            }
        }

        public bool InsideSelect
        {
            get
            {
                return (this.row.Attributes[ATTRIBUTE_INSIDE_SELECT].ValueBool);
            }

            set
            {
                this.row.Attributes[ATTRIBUTE_INSIDE_SELECT].Value = value;
            }
        }

        public bool ScanForChild
        {
            get
            {
                return (this.row.Attributes[ATTRIBUTE_SCAN_FOR_CHILD].ValueBool);
            }

            set
            {
                this.row.Attributes[ATTRIBUTE_SCAN_FOR_CHILD].Value = value;
            }
        }

        public bool ScanForParent
        {
            get
            {
                return (this.row.Attributes[ATTRIBUTE_SCAN_FOR_PARENT].ValueBool);
            }

            set
            {
                this.row.Attributes[ATTRIBUTE_SCAN_FOR_PARENT].Value = value;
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

        public string SelectStatement
        {
            get
            {
                return (this.row.Attributes[ATTRIBUTE_SELECT_STATEMENT].ValueString);
            }

            set
            {
                this.row.Attributes[ATTRIBUTE_SELECT_STATEMENT].Value = value;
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

        public string SpatialRelate
        {
            get
            {
                return (this.row.Attributes[ATTRIBUTE_SPATIAL_RELATE].ValueString);
            }

            set
            {
                this.row.Attributes[ATTRIBUTE_SPATIAL_RELATE].Value = value;
            }
        }

        /// <summary>
        /// Checks for referencing rows and gets related object <see cref="IliAttribute"/>.
        /// </summary>
        /// <returns>
        /// Returns the object of the <see cref="IliAttribute"/> class if there is a child value
        /// otherwise ("child missing") <b>null</b> is returned.
        /// </returns>
        public List<IliAttribute> GetIliAttributes()
        {
            // Active attributes with ILI_TABLE_ID equal to this id, ordered by SORT_ORDER. The
            // result is an empty list when there are none.
            return IliAttribute.GetWithForeinKey("ILI_TABLE_ID", this.Id, IliTable.ATTRIBUTE_SORT_ORDER, this.Connection);
        }

        /// <summary>
        /// Checks for referencing rows and gets related object <see cref="IliLabelDef"/>.
        /// </summary>
        /// <returns>
        /// Returns the object of the <see cref="IliLabelDef"/> class if there is a child value
        /// otherwise ("child missing") <b>null</b> is returned.
        /// </returns>
        public List<IliLabelDef> GetIliLabeldefs()
        {
            // Same foreign-key pattern for label definitions: active rows only, sorted by
            // SORT_ORDER.
            return IliLabelDef.GetWithForeinKey("ILI_TABLE_ID", this.Id, IliTable.ATTRIBUTE_SORT_ORDER, this.Connection);
        }



        /// <summary>
        /// Checks for referencing rows and gets related object <see cref="IliLineAttr"/>.
        /// </summary>
        /// <returns>
        /// Returns the object of the <see cref="IliLineAttr"/> class if there is a child value
        /// otherwise ("child missing") <b>null</b> is returned.
        /// </returns>
        public List<IliLineAttr> GetIliLineattrs()
        {
            // Active line attributes of this table, ordered by SORT_ORDER. IliLineAttr checks that
            // ILI_TABLE_ID exists before querying.
            return IliLineAttr.GetWithForeinKey("ILI_TABLE_ID", this.Id, IliTable.ATTRIBUTE_SORT_ORDER, this.Connection);
        }


        /// <summary>
        /// Checks for referencing rows and gets the FK object (<see cref="IliTopic"/>) from the column IliTopicId.
        /// </summary>
        /// <returns>
        /// Returns the object of the <see cref="IliTopic"/> class if there is a FK value
        /// otherwise ("parent missing" or "one or more value is NULL") <b>null</b> is returned.
        /// </returns>
        public IliTopic GetIliTopic()
        {
            // Parent lookup by key. A missing topic row gives null.
            return (IliTopic.Get(this.IliTopicId, this.Connection));
        }



        /// <summary>
        /// Loads the object <see cref="IliTable"/> from the database based on the given conditions.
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
        /// In the Autodesk.Map given connection couldn't found the requested table "ILI_TABLE".
        /// </exception>
        public static IliTable Get(long id, TBConnection connection)
        {
            if (connection == null)
            {
                throw (new ArgumentNullException("connection"));
            }

            DBTable table = TableFactory.GetFactory(connection).GetTable(IliTable.TABLE_NAME);

            if (table == null)
            {
                throw (new TableNotFoundException(IliTable.TABLE_NAME, connection));
            }

            // Primary-key lookup that includes inactive rows. An unknown id returns null.
            Row row = table.GetRow(id);
            if (row == null)
            {
                return null;
            }

            return (new IliTable(row));
        }

        /// <summary>
        /// Loads all active objects <see cref="IliTable"/> from the database.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">
        /// Parameter connection is null.
        /// </exception>
        /// <exception cref="TableNotFoundException">
        /// In the Autodesk.Map given connection couldn't found the requested table "ILI_TABLE".
        /// </exception>
        public static List<IliTable> GetAll(TBConnection connection)
        {
            if (connection == null)
            {
                throw (new ArgumentNullException("connection"));
            }

            DBTable table = TableFactory.GetFactory(connection).GetTable(IliTable.TABLE_NAME);

            if (table == null)
            {
                throw (new TableNotFoundException(IliTable.TABLE_NAME, connection));
            }

            // Only rows with ACTIVE = 1. An empty result is an empty list.
            Rows rows = table.GetRows(AdditionalWhereClause);
            List<IliTable> result = new List<IliTable>(rows.Count);
            foreach (Row row in rows)
            {
                result.Add(new IliTable(row));
            }

            return result;
        }

        /// <summary>
        /// Loads all active objects <see cref="IliTable"/> whose column matches the given id.
        /// </summary>
        public static List<IliTable> GetWithForeinKey(string columnName, long id, TBConnection connection)
        {
            return GetWithForeinKey(columnName, id, null, connection);
        }

        /// <summary>
        /// Loads all active objects <see cref="IliTable"/> whose column matches the given id,
        /// sorted by the given order clause.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">
        /// Parameter connection is null.
        /// </exception>
        /// <exception cref="TableNotFoundException">
        /// In the Autodesk.Map given connection couldn't found the requested table "ILI_TABLE".
        /// </exception>
        /// <exception cref="ArgumentException">
        /// The column name doesn't exist in the table.
        /// </exception>
        public static List<IliTable> GetWithForeinKey(string columnName, long id, string orderClause, TBConnection connection)
        {
            if (connection == null)
            {
                throw (new ArgumentNullException("connection"));
            }

            DBTable table = TableFactory.GetFactory(connection).GetTable(IliTable.TABLE_NAME);

            if (table == null)
            {
                throw (new TableNotFoundException(IliTable.TABLE_NAME, connection));
            }

            // The column name is spliced into the SQL, so it is restricted to existing columns of
            // ILI_TABLE.
            if (!((Table)table).Attributes.Contains(columnName))
            {
                throw (new ArgumentException("The specified column name doesn't exist in the database.", "columnName"));
            }

            // Example: "ILI_TOPIC_ID" gives "ILI_TOPIC_ID = :id AND ACTIVE = 1".
            string whereClause = columnName + " = :id";
            if (!string.IsNullOrEmpty(AdditionalWhereClause))
            {
                whereClause += " AND " + AdditionalWhereClause;
            }

            bool distinct = true;
            // The single bound parameter is named "id", matching ":id" in the where clause.
            ICollection<DataParameter> parameters = new DataParameter[] { new DataParameter("id", DbDataType.NUMBER, id, ParameterDirection.Input) };
            Rows rows = table.GetRows(distinct, whereClause, parameters, orderClause);
            List<IliTable> result = new List<IliTable>(rows.Count);
            foreach (Row row in rows)
            {
                result.Add(new IliTable(row));
            }

            return result;
        }

        private static ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
