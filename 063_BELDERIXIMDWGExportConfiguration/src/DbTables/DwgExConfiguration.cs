namespace BELDERIX.IM.DWG.Export.Configuration.DbTables
{
    using System;
    using System.Collections.Generic;

    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.MetaData;

    /// <summary>
    /// Maps one row of DWG_EX_CONFIGURATION, the top-level export configuration that layers point
    /// to through FID_CONFIGURATION. NAME_NUMBER is indexed but not unique, so duplicate names are
    /// allowed.
    /// </summary>
    [FieldAttribute(ATTRIBUTE_FID, typeof(long), HasIndex = true, IndexIsUnique = true, IsReadOnly = true)]
    [FieldAttribute(ATTRIBUTE_NAME_NUMBER, typeof(string), HasIndex = true, IndexIsUnique = false)]
    [FieldAttribute(ATTRIBUTE_DESCRIPTION, typeof(string))]
    [FieldAttribute(ATTRIBUTE_TEMPLATE_PATH, typeof(string))]
    [FieldAttribute(ATTRIBUTE_CONFIG_VERSION, typeof(string))]
    public sealed class DwgExConfiguration : MetaDataEntry
    {
        /// <summary>
        /// Compared ignoring case in the constructor.
        /// </summary>
        public const string TABLE_NAME = "DWG_EX_CONFIGURATION";
        public const string ATTRIBUTE_FID = "FID";
        public const string ATTRIBUTE_NAME_NUMBER = "NAME_NUMBER";
        public const string ATTRIBUTE_DESCRIPTION = "DESCRIPTION";
        public const string ATTRIBUTE_TEMPLATE_PATH = "TEMPLATE_PATH";
        public const string ATTRIBUTE_CONFIG_VERSION = "CONFIG_VERSION";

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
        /// Gets or sets the TEMPLATE_PATH
        /// Default ""
        /// </summary>
        public string TemplateDrawingPath
        {
            // The path is stored as plain text; nothing here checks that the file exists.
            get { return this.row.Attributes.Get(ATTRIBUTE_TEMPLATE_PATH).ValueString; }
            set { SetValueToAttribut(ATTRIBUTE_TEMPLATE_PATH, value); }
        }

        /// <summary>
        /// Gets or sets the CONFIG_VERSION
        /// Default ""
        /// </summary>
        public string ConfigVersion
        {
            get { return this.row.Attributes.Get(ATTRIBUTE_CONFIG_VERSION).ValueString; }
            set { SetValueToAttribut(ATTRIBUTE_CONFIG_VERSION, value); }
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
        /// row must have table name DWG_EX_CONFIGURATION
        /// </summary>
        /// <param name="row"></param>
        public DwgExConfiguration(Row row)
        {
            // The same three guards as the other table wrappers: null row, wrong table name, then
            // a connection that is not a TBConnection.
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
        internal static DwgExConfiguration Get(long fid, TBConnection connection)
        {
            // Returns null when the fid is absent.
            Row row = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME).GetRow(fid);
            // Check if the requested row exists in the database. If not return null.
            if (row == null)
                return null;

            return new DwgExConfiguration(row);
        }

        /// <summary>
        /// Returns a list of DwgExConfiguration objects in the given database-connection
        /// </summary>
        /// <param name="connection">The connection with the target databse</param>
        /// <returns>List with DwgExConfiguration objects</returns>
        internal static List<DwgExConfiguration> GetAll(TBConnection connection)
        {
            // Rows that fail to wrap are dropped and the exception is discarded, so the count can
            // be lower than the table's.
            Rows rows = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME).GetRows();
            List<DwgExConfiguration> retVal = new List<DwgExConfiguration>(rows.Count);
            foreach (Row row in rows)
            {
                try
                {
                    retVal.Add(new DwgExConfiguration(row));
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
            // Always returns true.
            bool ret = true;

            return ret;
        }
    }
}
