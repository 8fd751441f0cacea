namespace BELDERIX.IM.CH.InterlisExport.API
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.Provider;

    /// <summary>
    /// Represents a row of the db-table ILI_EXPORT.
    /// </summary>
    public class IliExport
    {
        #region Determinations

        /// <summary> 
        /// The name of the table which holds the same name as the class.
        /// </summary>
        public const string TABLE_NAME = "ILI_EXPORT";

        /// <summary>
        /// Null means GetAll returns every row and the foreign-key query adds no extra condition.
        /// </summary>
        private const string AdditionalWhereClause = null;
        public const string SequenceName = "ILI_EXPORT_S";
        internal const string BeforeInsertTriggerName = "ILI_EXPORT_BIR";

        #endregion

        #region Members

        private static log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly Row row;

        #endregion
        #region Nested Classes
        /// <summary>
        /// Holds just the feature id for one row that WriteRows inserts. The class id, job and date
        /// are filled in at insert time.
        /// </summary>
        internal class IliExportTableRowData
        {
            #region Members

            internal readonly long feature_id;

            #endregion

            #region ConstructorFactories

            internal IliExportTableRowData(long featureId)
            {
                feature_id = featureId;
            }
            #endregion
        }
        #endregion
        #region Attributes

        /// <summary>
        /// Stores constant values for the table attributes (column names).
        /// </summary>
        public const string ATTRIBUTE_ID = "ID";
        public const string ATTRIBUTE_EXPORT_DATE = "EXPORT_DATE";
        public const string ATTRIBUTE_F_CLASS_ID = "F_CLASS_ID";
        public const string ATTRIBUTE_FEATURE_ID = "FEATURE_ID";
        public const string ATTRIBUTE_JOB_ID = "JOB_ID";

        #endregion
        #region Batch SQL

        /// <summary>
        /// Inserts one ILI_EXPORT row per entry in a single array-bound execution. All rows share
        /// jobId and exportDate.
        /// </summary>
        internal static void WriteRows(IList<IliExportTableRowData> rowObjects, long jobId, System.DateTime exportDate, Connection connection)
        {
            // The class id is looked up per row from tb_ufid by the feature id. If no tb_ufid row
            // matches, the subquery yields null for that column. jobId is a long formatted with
            // the invariant culture, so putting it in the text cannot inject anything. Both
            // :feature_id uses bind the same array element.
            string commandString = string.Format(CultureInfo.InvariantCulture, @"insert into {0} (feature_id, f_class_id, job_id, export_date) 
values (
	:feature_id, 
	( select f_class_id from tb_ufid where fid = :feature_id ) , 
	{1}, 
	:exportDate )", TABLE_NAME, jobId);

            List<DataParameter> dataParameters = new List<DataParameter>();
            dataParameters.Add(new DataParameter("feature_id", DbDataType.Integer, System.Data.ParameterDirection.Input));
            // Parameters are matched by position below: index 0 is the feature ids and index 1 is
            // the dates. Keep this order in step with those assignments.
            dataParameters.Add(new DataParameter("exportDate", DbDataType.DateTime, System.Data.ParameterDirection.Input));

            List<long> feature_ids = new List<long>();
            foreach (IliExportTableRowData rowObject in rowObjects)
            {
                feature_ids.Add(rowObject.feature_id);
            }

            // Array binding needs an array for every parameter with the same length, so the single
            // date is repeated. For 3 features that is 3 copies of exportDate.
            DateTime[] exportDates = new DateTime[feature_ids.Count];
            for (int i = 0; i < feature_ids.Count; i++)
            {
                exportDates.SetValue(exportDate, i);
            }

            dataParameters[0].Value = feature_ids.ToArray();
            dataParameters[1].Value = exportDates;

            using (Command command = new Command(commandString, connection))
            {
                command.Parameters.AddRange(dataParameters);
                // The count passed here must equal both array lengths. An empty list passes 0.
                command.ExecuteArray(feature_ids.Count);
            }
        }

        internal static bool InsertPriviliges(TBConnection connection, out string message)
        {
            // Throws NullReferenceException if the table cannot be found. Unlike the Get methods,
            // this does not check for null.
            return TableFactory.GetFactory(connection).GetTable(IliExport.TABLE_NAME).IsDatabaseOperationAllowed(PrivilegeType.Insert, out message);
        }

        #endregion


        #region Constructors / Factories

        /// <summary>
        /// Creates an new instance of ILI_EXPORT from the given row.
        /// </summary>
        /// <param name="row">The row from which the attributes should be taken.</param>
        public IliExport(Row row)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }

            // ensure the row is from the correct table
            if (!string.Equals(row.Table.Name, TABLE_NAME, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("The given row is not from the table ILI_EXPORT which is necessary to create an istance of ILI_EXPORT", "row");
            }

            // check if the connection is from type TBConnection
            if (row.Table.Connection is TBConnection == false)
            {
                throw new ArgumentException("The connection stored inside the row.Table.Connection has to be an instance of TBConnection.");
            }

            // The row is kept as given. Property setters change it only in memory, and writing it
            // back is up to the caller.
            this.row = row;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the connection of the row.
        /// </summary>
        private TBConnection Connection
        {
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
        /// Gets or Sets the value of the ExportDate property in the row.
        /// </summary>
        public DateTime ExportDate
        {
            get { return row.Attributes[ATTRIBUTE_EXPORT_DATE].ValueDateTime; }
            set { row.Attributes[ATTRIBUTE_EXPORT_DATE].Value = value; }
        }
        /// <summary>
        /// Gets or Sets the value of the FClassId property in the row.
        /// </summary>
        public Int64 FClassId
        {
            get { return row.Attributes[ATTRIBUTE_F_CLASS_ID].ValueLong; }
            set { row.Attributes[ATTRIBUTE_F_CLASS_ID].Value = value; }
        }
        /// <summary>
        /// Gets or Sets the value of the FeatureId property in the row.
        /// </summary>
        public Int64 FeatureId
        {
            get { return row.Attributes[ATTRIBUTE_FEATURE_ID].ValueLong; }
            set { row.Attributes[ATTRIBUTE_FEATURE_ID].Value = value; }
        }
        /// <summary>
        /// Gets or Sets the value of the JobId property in the row.
        /// </summary>
        public Int64 JobId
        {
            get { return row.Attributes[ATTRIBUTE_JOB_ID].ValueLong; }
            set { row.Attributes[ATTRIBUTE_JOB_ID].Value = value; }
        }
        #endregion

        #region Get
        /// <summary>
        /// Gets an instance of ILI_EXPORT with a particular id.
        /// </summary>
        /// <param name="id">The id of the instance which should be created.</param>
        /// <param name="connection">The database connection.</param>
        /// <returns>null if the id does not exist otherwise an instance of ILI_EXPORT.</returns>
        public static IliExport Get(long id, TBConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            DBTable table = TableFactory.GetFactory(connection).GetTable(IliExport.TABLE_NAME);
            if (table == null)
            {
                throw new TableNotFoundException(IliExport.TABLE_NAME, connection);
            }

            Row row = table.GetRow(id);
            if (row == null)
            {
                return null;
            }

            return new IliExport(row);
        }

        /// <summary>
        /// Gets all instances of ILI_EXPORT.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        /// <returns>A list containing all instances of ILI_EXPORT.</returns>
        public static List<IliExport> GetAll(TBConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            DBTable table = TableFactory.GetFactory(connection).GetTable(IliExport.TABLE_NAME);
            if (table == null)
            {
                throw new TableNotFoundException(IliExport.TABLE_NAME, connection);
            }

            // Because the filter is null, this loads every export row in the table. That can be
            // large, since WriteRows adds one row per exported feature.
            Rows rows = table.GetRows(AdditionalWhereClause);
            List<IliExport> result = new List<IliExport>(rows.Count);
            foreach (Row row in rows)
            {
                result.Add(new IliExport(row));
            }

            return result;
        }

        /// <summary>
        /// Gets the values which are stored with a particular id in the column with the given name.
        /// </summary>
        /// <param name="columnName">The column name of the column which contains the id.</param>
        /// <param name="id">The id of the items which should be fetched.</param>
        /// <param name="connection">The database connection.</param>
        /// <returns>A list containing all instances of ILI_EXPORT with the given foreign id.</returns>
        public static List<IliExport> GetWithForeinKey(string columnName, long id, TBConnection connection)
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
        /// <returns>A list containing all instances of ILI_EXPORT with the given foreign id.</returns>
        public static List<IliExport> GetWithForeinKey(string columnName, long id, string orderClause, TBConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            DBTable table = TableFactory.GetFactory(connection).GetTable(IliExport.TABLE_NAME);
            if (table == null)
            {
                throw new TableNotFoundException(IliExport.TABLE_NAME, connection);
            }
            if (!table.Attributes.Contains(columnName))
            {
                throw new ArgumentException("The specified column name doesn't exist in the database.", "columnName");
            }

            // Only the id is a bound parameter. columnName was checked against the table's columns
            // before it goes into the SQL.
            string whereClause = columnName + " = :id";
            if (!string.IsNullOrEmpty(AdditionalWhereClause))
            {
                whereClause += " AND " + AdditionalWhereClause;
            }

            DataParameter parameter = new DataParameter("id", DbDataType.Integer, id, System.Data.ParameterDirection.Input);
            Rows rows = table.GetRows(true, whereClause, new DataParameter[] { parameter }, orderClause);
            List<IliExport> result = new List<IliExport>(rows.Count);
            foreach (Row row in rows)
            {
                result.Add(new IliExport(row));
            }

            return result;
        }

        #endregion
    }
}
