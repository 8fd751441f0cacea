/*
 * Wraps one row of IL2_TABLE as a typed object whose properties read and write the row's
 * attributes, and links it to related data: upward to its topic through ILI_TOPIC_ID, downward to
 * IL2_ATTRIBUTE rows through IliAttribute.GetWithForeignKey on ILI_TABLE_ID, and to a feature
 * class by F_CLASS_NAME. Attribute lists come back ordered by SORT_ORDER, and two in-memory
 * filters pick out geometry-typed and structure-typed attributes by ILI_TYPE. Static lookups fetch
 * rows through DbTableFactory on a TBConnection. The two public foreign-key list methods build
 * their where clauses differently, then both hand them to one private query method that checks the
 * column, binds the id and wraps the rows.
 */
using Autodesk.Map.IM.Data;
using BELDERIX.IM.CH.Interlis2.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Provider;
using System.Data;

namespace BELDERIX.IM.CH.Interlis2.DbTables
{
    #region Attributes 

    // IS_STRUCTURE, like ACTIVE, uses the nested normalizer, so a null index value counts as
    // false; ILI_TOPIC_ID is an indexed, non-unique foreign key.
    [Autodesk.Map.IM.Data.MetaData.Field("ID", typeof(Int64), HasIndex = true, IndexIsUnique = true, IsReadOnly = true)]
    [Autodesk.Map.IM.Data.MetaData.Field("ACTIVE", typeof(bool), IndexNormalizer = typeof(AttrExportedNormalizer))]
    [Autodesk.Map.IM.Data.MetaData.Field("F_CLASS_NAME", typeof(string), HasIndex = true, IndexIsUnique = false)]
    [Autodesk.Map.IM.Data.MetaData.Field("ILI_TABLE_NAME", typeof(string))]
    [Autodesk.Map.IM.Data.MetaData.Field("ILI_TOPIC_ID", typeof(Int64), HasIndex = true, IndexIsUnique = false)]
    [Autodesk.Map.IM.Data.MetaData.Field("ILI_XML_NAMESPACE", typeof(string))]
    [Autodesk.Map.IM.Data.MetaData.Field("IS_STRUCTURE", typeof(bool), IndexNormalizer = typeof(AttrExportedNormalizer))]
    [Autodesk.Map.IM.Data.MetaData.Field("JOB_ID", typeof(Int64))]
    [Autodesk.Map.IM.Data.MetaData.Field("SELECT_STATEMENT", typeof(string))]
    [Autodesk.Map.IM.Data.MetaData.Field("SORT_ORDER", typeof(Int64))]

    #endregion Attributes
    public sealed class IliTable : MetaDataEntry
    {
        #region @Public members

        private const string ACTIVE_WHERECLAUSE = "ACTIVE = 1";
        /// <summary>
        /// Name of the <see cref="DbTable"/> in database.
        /// </summary>
        public const string TABLE_NAME = "IL2_TABLE";
        public const string ATTRIBUTE_ID = "ID";
        public const string ATTRIBUTE_ACTIVE = "ACTIVE";
        public const string ATTRIBUTE_F_CLASS_NAME = "F_CLASS_NAME";
        public const string ATTRIBUTE_ILI_TABLE_NAME = "ILI_TABLE_NAME";
        public const string ATTRIBUTE_ILI_TOPIC_ID = "ILI_TOPIC_ID";
        public const string ATTRIBUTE_ILI_XML_NAMESPACE = "ILI_XML_NAMESPACE";
        public const string ATTRIBUTE_IS_STRUCTURE = "IS_STRUCTURE";
        public const string ATTRIBUTE_JOB_ID = "JOB_ID";
        public const string ATTRIBUTE_SELECT_STATEMENT = "SELECT_STATEMENT";
        public const string ATTRIBUTE_SORT_ORDER = "SORT_ORDER";

        /// <summary>
        /// Evaluated again on every read from the stored F_CLASS_NAME through the row's connection;
        /// nothing is cached, so a changed FClassName takes effect on the next read.
        /// </summary>
        public FeatureClass FeatureClass => Connection.FeatureClasses.Get(FClassName);
        /// <summary>
        /// The cast relies on the constructor, which rejects rows whose connection is not a
        /// TBConnection.
        /// </summary>
        private TBConnection Connection => (TBConnection) row.Table.Connection;

        public Int64 Id
        {
            get { return row.Attributes.Get(ATTRIBUTE_ID).ValueLong; }
        }

        public bool Active
        {
            get { return row.Attributes.Get(ATTRIBUTE_ACTIVE).ValueBool; }
            // Stored as 1 or 0; the getter reads it back through ValueBool.
            set { this.SetValueToAttribut(ATTRIBUTE_ACTIVE, (value ? 1 : 0)); }
        }

        public string FClassName
        {
            get { return row.Attributes.Get(ATTRIBUTE_F_CLASS_NAME).ValueString; }
            set { SetValueToAttribut(ATTRIBUTE_F_CLASS_NAME, value); }
        }

        public string IliTableName
        {
            get { return row.Attributes.Get(ATTRIBUTE_ILI_TABLE_NAME).ValueString; }
            set { SetValueToAttribut(ATTRIBUTE_ILI_TABLE_NAME, value); }
        }

        public Int64 IliTopicId
        {
            get { return row.Attributes.Get(ATTRIBUTE_ILI_TOPIC_ID).ValueLong; }
            set { SetValueToAttribut(ATTRIBUTE_ILI_TOPIC_ID, value); }
        }

        public string IliXmlNamespace
        {
            get { return row.Attributes.Get(ATTRIBUTE_ILI_XML_NAMESPACE).ValueString; }
            set { SetValueToAttribut(ATTRIBUTE_ILI_XML_NAMESPACE, value); }
        }

        public bool IsStructure
        {
            get { return row.Attributes.Get(ATTRIBUTE_IS_STRUCTURE).ValueBool; }
            // Same 1/0 encoding as Active.
            set { SetValueToAttribut(ATTRIBUTE_IS_STRUCTURE, (value ? 1 : 0)); }
        }

        public Int64 JobId
        {
            get { return row.Attributes.Get(ATTRIBUTE_JOB_ID).ValueLong; }
            set { SetValueToAttribut(ATTRIBUTE_JOB_ID, value); }
        }

        public string SelectStatement
        {
            get { return row.Attributes.Get(ATTRIBUTE_SELECT_STATEMENT).ValueString; }
            set { SetValueToAttribut(ATTRIBUTE_SELECT_STATEMENT, value); }
        }

        public Int64 SortOrder
        {
            get { return row.Attributes.Get(ATTRIBUTE_SORT_ORDER).ValueLong; }
            set { SetValueToAttribut(ATTRIBUTE_SORT_ORDER, value); }
        }

        /// <summary>
        /// Set the value to an attribute in the datatable
        /// </summary>
        /// <param name="attributName">name of the attribut to set</param>
        /// <param name="value">value that set to attribut in the datatable</param>
        private void SetValueToAttribut(string attributName, object value) { row.Attributes[attributName].Value = value; }

        /// <summary>
        /// ILI_TYPE values that GetIliGeomAttributes treats as geometry; Contains on a string array
        /// compares exactly and case-sensitively, so a lower-case or unlisted type does not match.
        /// </summary>
        string[] geomAttrType = new string[] { "COORD2", "COORD3", "SURFACE2D", "SURFACE3D", "POLYLINE2D", "POLYLINE3D" };

        /// <summary>
        /// Tested with the same Contains call as the geometry list, so only an exact STRUCTURE
        /// value matches.
        /// </summary>
        string[] structureAttrType = new string[] { "STRUCTURE" };

        /// <summary>
        /// Creates an entry from a row of the table <see cref="TABLE_NAME"/>.
        /// </summary>
        /// <param name="row">Row of the table definitions</param>
        public IliTable(Row row)
            : base()
        {
            // Null is checked first because the next two checks dereference row.Table.
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }
            // The table name is compared ignoring case; a row from any other table throws
            // ArgumentException.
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

        #endregion

        #region @Internal members

        /// <summary>
        /// Get list of all IliAttribute
        /// </summary>
        /// <returns></returns>
        internal List<IliAttribute> GetIliAttributes()
        {
            List<IliAttribute> returnValue;
            // Fetches active attribute rows whose ILI_TABLE_ID equals this table's id; the order
            // clause is this class's SORT_ORDER constant, which names the column of the same name
            // in IL2_ATTRIBUTE.
            returnValue = IliAttribute.GetWithForeignKey("ILI_TABLE_ID", this.Id, ATTRIBUTE_SORT_ORDER, this.Connection);
            return (returnValue);
        }

        /// <summary>
        /// Get List of <see cref="IliAttribute"/> with Ili_Type Geometry
        /// </summary>
        /// <returns></returns>
        internal List<IliAttribute> GetIliGeomAttributes()
        {
            List<IliAttribute> returnValue = new List<IliAttribute>();

            List<IliAttribute> attrList;
            // Same ordered query as GetIliAttributes, filtered afterwards in memory, so the result
            // keeps the SORT_ORDER sequence. Example: attributes typed TEXT, COORD2 and SURFACE2D
            // yield only the last two.
            attrList = IliAttribute.GetWithForeignKey("ILI_TABLE_ID", this.Id, ATTRIBUTE_SORT_ORDER, this.Connection);
            foreach (IliAttribute attr in attrList)
            {
                // A null ILI_TYPE matches no entry and is skipped.
                if (geomAttrType.Contains(attr.IliType))
                {
                    returnValue.Add(attr);
                }
            }
            return (returnValue);
        }

        /// <summary>
        /// Get List of <see cref="IliAttribute"/> with Ili_Type Structure
        /// </summary>
        /// <returns></returns>
        internal List<IliAttribute> GetIliStructureAttributes()
        {
            List<IliAttribute> returnValue = new List<IliAttribute>();

            List<IliAttribute> attrList;
            // Same ordered query, keeping only attributes whose type is STRUCTURE, still in
            // SORT_ORDER sequence.
            attrList = IliAttribute.GetWithForeignKey("ILI_TABLE_ID", this.Id, ATTRIBUTE_SORT_ORDER, this.Connection);
            foreach (IliAttribute attr in attrList)
            {
                if (structureAttrType.Contains(attr.IliType))
                {
                    returnValue.Add(attr);
                }
            }
            return (returnValue);
        }

        /// <summary>
        /// Get List All <see cref="IliTable"/> - for future releases - this attribut is not in the database table iltable !!
        /// Get List All Iltable - für spätere releases - in dieser Release ist dieses Attribut in der Datenbank nicht implementiert !!
        /// </summary>
        /// <returns></returns>
        internal List<IliTable> GetIliLineattrs()
        {
            return (null);
        }

        /// <summary>
        /// Get <see cref="IliTopic"/> to this table
        /// </summary>
        /// <returns></returns>
        internal IliTopic GetIliTopic()
        {
            // Resolves the owning topic through this row's ILI_TOPIC_ID on the row's own
            // connection.
            return (IliTopic.Get(this.IliTopicId, this.Connection));
        }

        /// <summary>
        /// Looks the row up by primary key without the ACTIVE filter, so an inactive table is
        /// returned too; an id with no row yields null.
        /// </summary>
        internal static IliTable Get(long id, TBConnection connection)
        {
            Row row;
            row = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME).GetRow(id);
            if (row == null) return null;
            return new IliTable(row);
        }

        /// <summary>
        /// Returns all table rows with ACTIVE = 1
        /// </summary>
        /// <param name="connection">current Connection</param>
        /// <returns></returns>
        internal static List<IliTable> GetAll(TBConnection connection)
        {
            Rows rows;
            rows = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME).GetRows(ACTIVE_WHERECLAUSE);

            // Capacity is the row count; the list ends up shorter when a row fails to wrap.
            List<IliTable> returnValue = new List<IliTable>(rows.Count);
            foreach (Row row in rows)
            {
                // A row whose wrapping throws is left out and its exception is discarded, so the
                // caller receives the remaining rows rather than an error.
                try
                {
                    returnValue.Add(new IliTable(row));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
            return (returnValue);
        }

        internal static List<IliTable> GetWithForeignKey(string columnName, long id, string orderClause, TBConnection connection)
        {
            string whereClause = columnName + " = :id";
            // Produces "col = :id and ACTIVE = 1 and IS_STRUCTURE = 0", so structure tables are
            // excluded. Example: columnName ILI_TOPIC_ID with id 7 returns the active,
            // non-structure tables of topic 7.
            whereClause = string.Format("{0} and {1}{2}", whereClause, ACTIVE_WHERECLAUSE, " and IS_STRUCTURE = 0");

            // The extra whereClause argument selects the private five-argument overload rather
            // than this four-argument one.
            return (IliTable.GetWithForeignKey(columnName, id, whereClause, orderClause, connection));
        }

        internal static List<IliTable> GetForIecExport(string columnName, long id, string orderClause, TBConnection connection)
        {
            string whereClause = columnName + " = :id";
            // Same clause as GetWithForeignKey without the IS_STRUCTURE condition, so structure
            // tables are returned along with ordinary ones.
            whereClause = string.Format("{0} and {1}", whereClause, ACTIVE_WHERECLAUSE);

            return (IliTable.GetWithForeignKey(columnName, id, whereClause, orderClause, connection));
        }
        /// <summary>
        /// Returns all rows with a foreign key and specific sort order.
        /// </summary>
        /// <param name="columnName">Column with foreign key</param>
        /// <param name="id">Value of foreign key to find</param>
        /// <param name="whereClause">SQL where clause statement</param>
        /// <param name="orderClause">Column and direction for ordering, to filter no ordering</param>
        /// <param name="connection">Database connection</param>
        /// <returns>List of found entries</returns>
        private static List<IliTable> GetWithForeignKey(string columnName, long id, string whereClause, string orderClause, TBConnection connection)
        {
            DBTable table;
            table = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME);
            // The callers have already formatted the column name into whereClause, but this check
            // runs before any query, so an unknown column throws ArgumentException instead of
            // reaching the database.
            if (!table.Attributes.Contains(columnName))
            {
                throw new ArgumentException(string.Format(Resources.norlavan21002msg, Resources.genModulName, columnName), "columnName");
            }

            ICollection<DataParameter> dataParameter = new List<DataParameter>();
            // Both callers' where clauses contain :id, which this parameter binds to the
            // foreign-key value.
            dataParameter.Add(new DataParameter("id", DbDataType.Int64, id, ParameterDirection.Input));

            //we have A table join in the WHERE clausse
            bool tableJoinExist = true;
            Rows rows;
            // The join flag is passed as true here, unlike the IliAttribute foreign-key query,
            // which passes false.
            rows = table.GetRows(tableJoinExist, whereClause, dataParameter, orderClause);

            List<IliTable> returnValue = new List<IliTable>(rows.Count);
            foreach (Row row in rows)
            {
                try
                {
                    returnValue.Add(new IliTable(row));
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
        /// Row of the table <see cref="TABLE_NAME"/>.
        /// </summary>
        private readonly Row row;

        /// <summary>
        /// Index normalizer for the boolean ACTIVE and IS_STRUCTURE columns: a null value becomes
        /// false, and any other value is returned unchanged.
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
