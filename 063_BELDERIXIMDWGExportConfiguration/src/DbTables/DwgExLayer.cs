namespace BELDERIX.IM.DWG.Export.Configuration.DbTables
{
    using System;
    using System.Collections.Generic;

    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.MetaData;

    /// <summary>
    /// Maps one row of DWG_EX_LAYER, a layer inside an export configuration. FID_CONFIGURATION is
    /// declared with a non-unique index, which permits many layer rows per configuration value.
    /// </summary>
    [FieldAttribute(ATTRIBUTE_FID, typeof(long), HasIndex = true, IndexIsUnique = true, IsReadOnly = true)]
    [FieldAttribute(ATTRIBUTE_FID_CONFIGURATION, typeof(long), HasIndex = true, IndexIsUnique = false, IsReadOnly = true)]
    [FieldAttribute(ATTRIBUTE_NAME_NUMBER, typeof(string), HasIndex = true, IndexIsUnique = false)]
    [FieldAttribute(ATTRIBUTE_DESCRIPTION, typeof(string))]
    [FieldAttribute(ATTRIBUTE_SORT_ORDER, typeof(long))]
    [FieldAttribute(ATTRIBUTE_LAYER_COLOR, typeof(int))]
    [FieldAttribute(ATTRIBUTE_IS_LOCKED, typeof(int))]
    public sealed class DwgExLayer : MetaDataEntry
    {
        public const string TABLE_NAME = "DWG_EX_LAYER";
        public const string ATTRIBUTE_FID = "FID";
        public const string ATTRIBUTE_FID_CONFIGURATION = "FID_CONFIGURATION";
        public const string ATTRIBUTE_NAME_NUMBER = "NAME_NUMBER";
        public const string ATTRIBUTE_DESCRIPTION = "DESCRIPTION";
        public const string ATTRIBUTE_SORT_ORDER = "SORT_ORDER";
        public const string ATTRIBUTE_LAYER_COLOR = "LAYER_COLOR";
        public const string ATTRIBUTE_IS_LOCKED = "IS_LOCKED";

        private readonly Row row;

        /// <summary>
        /// Gets the Connection
        /// </summary>
        private TBConnection Connection
        {
            get { return this.row.Table.Connection as TBConnection; }
        }

        /// <summary>
        /// Gets the Fid
        /// </summary>
        public long Fid
        {
            get { return this.row.Attributes.Get(ATTRIBUTE_FID).ValueLong; }
        }

        /// <summary>
        /// Read-only, matching the IsReadOnly flag on FID_CONFIGURATION, so a layer cannot be moved
        /// to another configuration through this class.
        /// </summary>
        public long FidConfiguration
        {
            get { return row.Attributes.Get(ATTRIBUTE_FID_CONFIGURATION).ValueLong; }
        }

        /// <summary>
        /// Gets or sets the NAME_NUMBER
        /// Default ""
        /// </summary>
        public string NameNumber
        {
            get { return this.row.Attributes.Get(ATTRIBUTE_NAME_NUMBER).ValueString; }
            set { SetValueToAttribut(ATTRIBUTE_NAME_NUMBER, value); }
        }

        /// <summary>
        /// Gets or sets the DESCRIPTION
        /// Default ""
        /// </summary>
        public string Description
        {
            get { return this.row.Attributes.Get(ATTRIBUTE_DESCRIPTION).ValueString; }
            set { SetValueToAttribut(ATTRIBUTE_DESCRIPTION, value); }
        }

        /// <summary>
        /// Gets or sets the SORT_ORDER
        /// </summary>
        public long? SortOrder
        {
            get { return this.row.Attributes.Get(ATTRIBUTE_SORT_ORDER).ValueNullableLong; }
            set { SetValueToAttribut(ATTRIBUTE_SORT_ORDER, value); }
        }

        /// <summary>
        /// Gets or sets the LAYER_COLOR
        /// </summary>
        public int? LayerColor
        {
            get { return this.row.Attributes.Get(ATTRIBUTE_LAYER_COLOR).ValueNullableInt; }
            set { SetValueToAttribut(ATTRIBUTE_LAYER_COLOR, value); }
        }

        /// <summary>
        /// Gets or sets the IS_LOCKED
        /// </summary>
        public int? IsLocked
        {
            // Stored as a nullable int rather than a bool, so null, zero and other values stay
            // distinct to callers.
            get { return this.row.Attributes.Get(ATTRIBUTE_IS_LOCKED).ValueNullableInt; }
            set { SetValueToAttribut(ATTRIBUTE_IS_LOCKED, value); }
        }

        private class AttrExportedNormalizer : INormalizer
        {
            public object Normalize(object obj)
            {
                return obj == null ? false : obj;
            }
        }

        private void SetValueToAttribut(string attributName, object value)
        {
            row.Attributes[attributName].Value = value;
        }

        /// <summary>
        /// row must have table name DWG_EX_LAYER
        /// </summary>
        /// <param name="row"></param>
        public DwgExLayer(Row row)
        {
            // Null is checked first, then the table name ignoring case, then the connection type.
            // The row is kept only if all three pass.
            if (row == null)
                throw new ArgumentNullException("row");

            if (!String.Equals(row.Table.Name, TABLE_NAME, System.StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException(string.Format(BELDERIX.IM.DWG.Export.Configuration.Properties.Resources.DbTableRowNotFoundErrMsg, TABLE_NAME), "row");

            if (!(row.Table.Connection is TBConnection))
                throw new ArgumentException(BELDERIX.IM.DWG.Export.Configuration.Properties.Resources.DbTableRowInvalidConnection);

            this.row = row;
        }

        /// <summary>
        /// Gets either an object with the specified fid or null if one does not exist.
        /// </summary>
        /// <param name="fid">The fid of the object that has to be returned.</param>
        /// <param name="connection">A connection to a database.</param>
        /// <returns>Either an object with the specified fid or null if one does not exist.</returns>
        internal static DwgExLayer Get(long fid, TBConnection connection)
        {
            // A missing fid yields null, not an exception.
            Row row = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME).GetRow(fid);
            // Check if the requested row exists in the database. If not return null.
            if (row == null)
                return null;

            return new DwgExLayer(row);
        }

        /// <summary>
        /// Returns a list of DwgExLayer objects in the given database-connection
        /// </summary>
        /// <param name="connection">The connection with the target databse</param>
        /// <returns>List with DwgExLayer objects</returns>
        internal static List<DwgExLayer> GetAll(TBConnection connection)
        {
            // Rows whose wrapper cannot be built are skipped without notice, so the result may
            // hold fewer items than the table.
            Rows rows = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME).GetRows();
            List<DwgExLayer> retVal = new List<DwgExLayer>(rows.Count);
            foreach (Row row in rows)
            {
                try
                {
                    retVal.Add(new DwgExLayer(row));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns the layers of one configuration, ordered by SORT_ORDER. For example,
        /// fidConfiguration 7 gives the filter "FID_CONFIGURATION = 7".
        /// </summary>
        internal static List<DwgExLayer> GetRelated(long fidConfiguration, TBConnection connection)
        {
            Rows rows = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME).GetRows(
                          string.Concat(ATTRIBUTE_FID_CONFIGURATION, " = ", fidConfiguration), ATTRIBUTE_SORT_ORDER);
            List<DwgExLayer> retVal = new List<DwgExLayer>(rows.Count);
            foreach (Row row in rows)
            {
                try
                {
                    retVal.Add(new DwgExLayer(row));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }

            return retVal;
        }

        /// <summary>
        /// Checks the consistency of the fields of this object.
        /// </summary>
        /// <returns>true if all fields are consistent; otherwise false.</returns>
        public bool Check()
        {
            // Always returns true; no consistency rule is enforced.
            bool ret = true;

            return ret;
        }
    }
}
