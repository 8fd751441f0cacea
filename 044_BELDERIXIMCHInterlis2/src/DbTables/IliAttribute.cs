/*
 * Wraps one row of the IL2_ATTRIBUTE table as a typed object: each property reads the held row's
 * attributes, and each setter writes through SetValueToAttribut. The static Get, GetAll and
 * GetWithForeignKey methods fetch rows through DbTableFactory on a TBConnection and wrap each row
 * through the constructor, which rejects rows from another table or connection type. The
 * connection is taken back from the row itself, so instance lookups such as GetIliTable run on the
 * same connection the row came from.
 */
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

    // Column declarations for the metadata: ID is unique and read-only, while ILI_STRUCTURE_ID and
    // ILI_TABLE_ID are indexed but not unique, so many attribute rows may point at the same table
    // or structure.
    [Autodesk.Map.IM.Data.MetaData.Field("ID", typeof(Int64), HasIndex = true, IndexIsUnique = true, IsReadOnly = true)]
    [Autodesk.Map.IM.Data.MetaData.Field("ACTIVE", typeof(bool), IndexNormalizer = typeof(AttrExportedNormalizer))]
    [Autodesk.Map.IM.Data.MetaData.Field("GEOM_COMMAND", typeof(string))]
    [Autodesk.Map.IM.Data.MetaData.Field("ILI_NAME", typeof(string))]
    [Autodesk.Map.IM.Data.MetaData.Field("ILI_PATTERN", typeof(string))]
    [Autodesk.Map.IM.Data.MetaData.Field("ILI_STRUCTURE_ID", typeof(Int64), HasIndex = true, IndexIsUnique = false)]
    [Autodesk.Map.IM.Data.MetaData.Field("ILI_TABLE_ID", typeof(Int64), HasIndex = true, IndexIsUnique = false)]
    [Autodesk.Map.IM.Data.MetaData.Field("ILI_TYPE", typeof(string))]
    [Autodesk.Map.IM.Data.MetaData.Field("OPTIONAL", typeof(bool), IndexNormalizer = typeof(AttrExportedNormalizer))]
    [Autodesk.Map.IM.Data.MetaData.Field("SELECT_STATEMENT", typeof(string))]
    [Autodesk.Map.IM.Data.MetaData.Field("SORT_ORDER", typeof(Int64))]

    #endregion Attributes
    public class IliAttribute : MetaDataEntry
    {
        #region @Public members

        /// <summary>
        /// Filter used by GetAll and GetWithForeignKey, so the list queries skip inactive rows; Get
        /// by id does not apply it.
        /// </summary>
        private const string ACTIVE_WHERECLAUSE = "ACTIVE = 1";
        public const string TABLE_NAME = "IL2_ATTRIBUTE";
        public const string ATTRIBUTE_ID = "ID";
        public const string ATTRIBUTE_ACTIVE = "ACTIVE";
        public const string ATTRIBUTE_GEOM_COMMAND = "GEOM_COMMAND";
        public const string ATTRIBUTE_ILI_NAME = "ILI_NAME";
        public const string ATTRIBUTE_ILI_PATTERN = "ILI_PATTERN";
        public const string ATTRIBUTE_ILI_STRUCTURE_ID = "ILI_STRUCTURE_ID";
        public const string ATTRIBUTE_ILI_TABLE_ID = "ILI_TABLE_ID";
        public const string ATTRIBUTE_ILI_TYPE = "ILI_TYPE";
        public const string ATTRIBUTE_OPTIONAL = "OPTIONAL";
        public const string ATTRIBUTE_SELECT_STATEMENT = "SELECT_STATEMENT";
        public const string ATTRIBUTE_SORT_ORDER = "SORT_ORDER";

        /// <summary>
        /// The cast relies on the constructor, which rejects rows whose table connection is not a
        /// TBConnection.
        /// </summary>
        private TBConnection Connection => (TBConnection)row.Table.Connection;

        public Int64 Id
        {
            get { return row.Attributes.Get(ATTRIBUTE_ID).ValueLong; }
        }

        public bool Active
        {
            get { return row.Attributes.Get(ATTRIBUTE_ACTIVE).ValueBool; }
            // Stored as 1 or 0 rather than as a bool; the getter reads it back through ValueBool.
            set { this.SetValueToAttribut(ATTRIBUTE_ACTIVE, (value ? 1 : 0)); }
        }

        public string GeomCommand
        {
            get { return row.Attributes.Get(ATTRIBUTE_GEOM_COMMAND).ValueString; }
            set { SetValueToAttribut(ATTRIBUTE_GEOM_COMMAND, value); }
        }

        public string IliName
        {
            get { return row.Attributes.Get(ATTRIBUTE_ILI_NAME).ValueString; }
            set { SetValueToAttribut(ATTRIBUTE_ILI_NAME, value); }
        }

        public string IliPattern
        {
            get { return row.Attributes.Get(ATTRIBUTE_ILI_PATTERN).ValueString; }
            set { SetValueToAttribut(ATTRIBUTE_ILI_PATTERN, value); }
        }

        public Int64 IliStructureId
        {
            get { return row.Attributes.Get(ATTRIBUTE_ILI_STRUCTURE_ID).ValueLong; }
            set { SetValueToAttribut(ATTRIBUTE_ILI_STRUCTURE_ID, value); }
        }

        public Int64 IliTableId
        {
            get { return row.Attributes.Get(ATTRIBUTE_ILI_TABLE_ID).ValueLong; }
            set { SetValueToAttribut(ATTRIBUTE_ILI_TABLE_ID, value); }
        }

        public string IliType
        {
            get { return row.Attributes.Get(ATTRIBUTE_ILI_TYPE).ValueString; }
            set { SetValueToAttribut(ATTRIBUTE_ILI_TYPE, value); }
        }

        public bool Optional
        {
            get { return row.Attributes.Get(ATTRIBUTE_OPTIONAL).ValueBool; }
            // Same 1/0 encoding as Active.
            set { SetValueToAttribut(ATTRIBUTE_OPTIONAL, (value ? 1 : 0)); }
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
        /// Creates an entry from a row of the table <see cref="TABLE_NAME"/>.
        /// </summary>
        /// <param name="row">Row of the attribute table</param>
        public IliAttribute(Row row) : base()
        {
            // Null is checked first because the next two checks dereference row.Table.
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }
            // The table name is compared ignoring case, so il2_attribute is accepted as well; a
            // row from any other table throws ArgumentException.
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

        #endregion @Public members

        #region @Internal members

        /// <summary>
        /// Resolves the owning table through this row's ILI_TABLE_ID; IliTable.Get returns null
        /// when no row has that id.
        /// </summary>
        internal IliTable GetIliTable()
        {
            return (IliTable.Get(this.IliTableId, this.Connection));
        }

        internal List<IliTable> GetIliLineattrs()
        {
            return (null);
        }

        /// <summary>
        /// Looks the row up by primary key without the ACTIVE filter, so an inactive entry is
        /// returned too; an id with no row yields null.
        /// </summary>
        internal static IliAttribute Get(long id, TBConnection connection)
        {
            Row row;
            row = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME).GetRow(id);
            if (row == null) return null;
            return new IliAttribute(row);
        }

        /// <summary>
        /// Returns all attribute rows with ACTIVE = 1
        /// </summary>
        /// <param name="connection">current Connection</param>
        /// <returns></returns>
        internal static List<IliAttribute> GetAll(TBConnection connection)
        {
            Rows rows;
            rows = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME).GetRows(ACTIVE_WHERECLAUSE);

            // Capacity is the row count; the list ends up shorter when a row fails to wrap.
            List<IliAttribute> returnValue = new List<IliAttribute>(rows.Count);
            foreach (Row row in rows)
            {
                // A row whose wrapping throws is left out and its exception is discarded, so the
                // caller receives the remaining rows rather than an error.
                try
                {
                    returnValue.Add(new IliAttribute(row));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
            return (returnValue);
        }

        internal static List<IliAttribute> GetWithForeinKey(string columnName, long id, TBConnection connection)
        {
            // Forwards with a null order clause, leaving any ordering to GetRows.
            return (IliAttribute.GetWithForeignKey(columnName, id, null, connection));
        }

        internal static List<IliAttribute> GetWithForeignKey(string columnName, long id, string orderClause, TBConnection connection)
        {
            DBTable table;
            table = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME);
            // The column name goes into the SQL text instead of being bound as a parameter, so it
            // is first checked against the table's attributes; an unknown name throws
            // ArgumentException before any query runs.
            if (!table.Attributes.Contains(columnName))
            {
                throw new ArgumentException(string.Format(Resources.norlavan21002msg, Resources.genModulName, columnName), "columnName");
            }
            // Example: columnName ILI_TABLE_ID gives "ILI_TABLE_ID = :id AND ACTIVE = 1", and an
            // id of 42 is bound to :id by the parameter added below.
            string whereClause = string.Format("{0} = :id AND {1}", columnName, ACTIVE_WHERECLAUSE);
            ICollection<DataParameter> dataParameter = new List<DataParameter>();
            dataParameter.Add(new DataParameter("id", DbDataType.Int64, id, ParameterDirection.Input));

            //the table join for the where clausse not exist (@we have no other where parameter)
            bool tableJoinForWhereClauseExist = false;

            Rows rows;
            // The join flag is passed as false here, whereas the IliTable foreign-key query passes
            // true.
            rows = table.GetRows(tableJoinForWhereClauseExist, whereClause, dataParameter, orderClause);

            List<IliAttribute> returnValue = new List<IliAttribute>(rows.Count);
            foreach (Row row in rows)
            {
                try
                {
                    returnValue.Add(new IliAttribute(row));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
            return (returnValue);
        }

        #endregion @Internal members

        #region @Private members

        /// <summary>
        /// Row of the table <see cref="TABLE_NAME"/>.
        /// </summary>
        private readonly Row row;

        /// <summary>
        /// Index normalizer for the boolean ACTIVE and OPTIONAL columns: a null value becomes
        /// false, and any other value is returned unchanged.
        /// </summary>
        private class AttrExportedNormalizer : Autodesk.Map.IM.Data.MetaData.INormalizer
        {
            #region INormalizer Members

            public object Normalize(object obj)
            {
                return (obj ?? false);
            }

            #endregion INormalizer Members
        }

        #endregion @Private members
    }
}
