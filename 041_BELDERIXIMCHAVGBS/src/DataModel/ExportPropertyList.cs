using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Provider;

namespace BELDERIX.IM.CH.AVGBS.DataModel
{
    /// <summary>
    /// Meta data entry representing &quot;TB_AVGBS_PROP_EXPORT&quot;
    /// table's entry.
    /// </summary>
    [Field("ID", typeof(long), IsReadOnly = true, HasIndex = true, IndexIsUnique = true)]
    [Field("FID_OW_PROPERTY", typeof(long), HasIndex = true, IndexIsUnique = true)]
    [Field("LAST_EXPORT", typeof(DateTime))]
    [Field("EXPORTED", typeof(bool), HasIndex = true, IndexIsUnique = false, IndexNormalizer = typeof(ExportProperty.AttrExportedNormalizer))]
    public sealed class ExportProperty : MetaDataEntry
    {
        #region Field names
        /// <summary>
        /// These names must stay in step with the Field attributes and the TB_AVGBS_PROP_EXPORT
        /// columns.
        /// </summary>
        internal const string ATTR_ID = "ID";
        /// <summary>
        /// The FID_OW_PROPERTY index is unique, so each property has at most one export row.
        /// </summary>
        internal const string ATTR_FID_OW_PROPERTY = "FID_OW_PROPERTY";
        internal const string ATTR_LAST_EXPORT = "LAST_EXPORT";
        internal const string ATTR_EXPORTED = "EXPORTED";
        #endregion //Field names

        #region Public properties
        /// <summary>
        /// Default meta data contructor.
        /// </summary>
        public ExportProperty()
            : base()
        { }

        /// <summary>
        /// Constructor with id assignation.
        /// </summary>
        /// <param name="id">The ID to assign.</param>
        public ExportProperty(long id)
        {
            // The only way to set the ID, because the field is read-only.
            SetReadOnlyValue(ExportProperty.ATTR_ID, id);
        }

        /// <summary>
        /// Gets the unique ID of the ExportProperty entry.
        /// </summary>
        public long ID
        {
            get { return GetValueType<long>(ATTR_ID, -1); }
        }

        /// <summary>
        /// Gets/sets the fid_ow_property assigned to the entry.
        /// </summary>
        public long FidProperty
        {
            // -1 means no property is linked to the entry.
            get { return GetValueType<long>(ATTR_FID_OW_PROPERTY, -1); }
            set { this[ATTR_FID_OW_PROPERTY] = value; }
        }

        /// <summary>
        /// Gets/sets the last export time assigned to the entry.
        /// </summary>
        public DateTime LastExport
        {
            // An entry that was never exported reads as DateTime.MinValue, the value of new
            // DateTime().
            get { return GetValueType<DateTime>(ATTR_LAST_EXPORT, new DateTime()); }
            set { this[ATTR_LAST_EXPORT] = value; }
        }

        /// <summary>
        /// Gets/sets if the property is already marked as exported.
        /// </summary>
        public bool Exported
        {
            // An unset flag reads as false, the same rule the index normalizer uses.
            get { return GetValueType<bool>(ATTR_EXPORTED, false); }
            set { this[ATTR_EXPORTED] = value; }
        }

        /// <summary>
        /// simple attirubte value Normalizer. Interprets 
        /// non set values as false.
        /// </summary>
        private class AttrExportedNormalizer : INormalizer
        {
            #region Implementation INormalizer
            /// <summary>
            /// Null is turned into false so that rows with no flag appear in this[false].
            /// </summary>
            public object Normalize(object obj)
            {
                return (obj != null) ? obj : false;
            }
            #endregion //Implementation INormalizer
        }
        #endregion //Public properties
    }

    /// <summary>
    /// Meta data table representing the TB_AVGBS_PROP_EXPORT table, which serves
    /// to save all exported properties and provide a easy and fast way to retrieve
    /// the last exporting time. 
    /// </summary>
    public sealed class ExportPropertyList : MetaDataList<ExportProperty>
    {
        #region Public constants
        /// <summary>
        /// Internal link to the table name.
        /// </summary>
        public const string TABLE_NAME = "TB_AVGBS_PROP_EXPORT";
        #endregion // Public constants

        #region Private members
        /// <summary>
        /// Connection on which this list operates on.
        /// </summary>
        private TBConnection connection;

        /// <summary>
        /// The database representation of the entry data
        /// </summary>
        private DBTable table;
        #endregion //Private members

        #region Constructor / Initialization
        /// <summary>
        /// Default connection to retrieve values from.
        /// </summary>
        /// <param name="connection">Connection on which this list operates on.</param>
        public ExportPropertyList(TBConnection connection)
            : base(delegate() { return new ExportProperty(); })
        {
            this.connection = connection;
            // The handler is never detached, so the connection keeps this list alive.
            this.connection.MetaTablesCleared += new EventHandler(connection_MetaTablesCleared);
        }

        /// <summary>
        /// Notifies the content of the list is cleared and need to refresh 
        /// information.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Additional event information. In this case empty.</param>
        private void connection_MetaTablesCleared(object sender, EventArgs e)
        {
            // Clears the cache so the next access reads the table again.
            this.Reset();
        }
        #endregion //Constructor / Initialization

        #region Public properties
        /// <summary>
        /// Gets the internal database table, which holds the Exported Properties.
        /// </summary>
        protected override Table Table
        {
            get
            {
                // Created lazily and reused afterwards.
                if (this.table == null)
                {
                    this.table = new DBTable(connection, ExportPropertyList.TABLE_NAME);
                }
                return this.table;
            }
        }

        /// <summary>
        /// Gets a list of ExportProperty by its index.
        /// </summary>
        public new ExportProperty this[int index]
        {
            get { return base.GetItemByIndex(index); }
        }

        /// <summary>
        /// Gets the enumerator which contain a bolean value and 
        /// filtered on the selected contained value.
        /// </summary>
        public ICollection<ExportProperty> this[bool exported]
        {
            get
            {
                ICollection<ExportProperty> o;
                // The lookup runs against the normalized index, so rows with a null flag count as
                // false.
                if (TryGetWithIndex(ExportProperty.ATTR_EXPORTED, exported, out o))
                {
                    return o;
                }
                // Returns an empty array rather than null.
                return new ExportProperty[0];
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Checks whether an exported property entry exists for the given fidProperty.
        /// </summary>
        /// <param name="fidProperty">fidProperty of the instance to find.</param>
        /// <returns><c>true</c> if a instance with the specified fidProperty could be found; otherwise <c>false</c>.</returns>
        public bool Contains(long fidProperty)
        {
            ExportProperty o;
            // The lookup is by property feature identifier, not by the row ID.
            return TryGetWithIndex(ExportProperty.ATTR_FID_OW_PROPERTY, fidProperty, out o);
        }

        /// <summary>
        /// Retrieves property descriptor instance based on corresponding fidProperty.
        /// </summary>
        /// <param name="fidProperty">FidProperty of the property description to find.</param>
        /// <param name="property">The Property desciption to find or <c>null</c> if not found.</param>
        /// <returns><c>true</c> if a instance with the specified fidProperty could be found; otherwise <c>false</c>.</returns>
        public bool TryGetProperty(long fidProperty, out ExportProperty property)
        {
            // Because the index is unique, at most one entry can match the given property.
            return TryGetWithIndex(ExportProperty.ATTR_FID_OW_PROPERTY, fidProperty, out property);
        }
        #endregion //Methods
    }
}
