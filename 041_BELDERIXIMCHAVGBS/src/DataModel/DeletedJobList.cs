using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.AVGBS.DataModel
{
    /// <summary>
    /// Meta data entry representing &quot;TB_AVGBS_DEL_JOBS&quot;
    /// table's entry.
    /// </summary>
    [Field("ID", typeof(long), IsReadOnly=true, HasIndex=true, IndexIsUnique=true)]
    [Field("JOB_ID", typeof(long))]
    [Field("NAME", typeof(string))]
    [Field("IDENTND", typeof(string))]
    [Field("COMMENTARY", typeof(string))]
    [Field("EXPORTED", typeof(bool), HasIndex=true, IndexIsUnique=false, IndexNormalizer=typeof(DeletedJob.AttrExportedNormalizer))]
    public sealed class DeletedJob : MetaDataEntry
    {
        #region Field names
        /// <summary>
        /// These names must match the Field attributes on the class and the table columns, or
        /// lookups by index will find nothing.
        /// </summary>
        internal const string ATTR_ID = "ID";
        internal const string ATTR_JOB_ID = "JOB_ID";
        internal const string ATTR_NAME = "NAME";
        internal const string ATTR_IDENTND = "IDENTND";
        internal const string ATTR_COMMENTARY = "COMMENTARY";
        internal const string ATTR_EXPORTED = "EXPORTED";
        #endregion //Field names

        #region Public properties
        /// <summary>
        /// Default meta data contructor.
        /// </summary>
        public DeletedJob()
            : base()
        { }

        /// <summary>
        /// Constructor with id assignation.
        /// </summary>
        /// <param name="id">The ID to assign.</param>
        public DeletedJob(long id)
        {
            // The ID is read-only, so it can only be set through this constructor and never
            // afterwards.
            SetReadOnlyValue(DeletedJob.ATTR_ID, id);
        }

        /// <summary>
        /// Gets/sets the unique ID of the DeletedJob entry.
        /// </summary>
        public long ID
        {
            // -1 stands for an entry whose ID is not set yet, for example before the insert
            // trigger has filled it.
            get { return GetValueType<long>(ATTR_ID, -1); }
        }

        /// <summary>
        /// Gets/sets the JOB_ID assigned to the entry.
        /// </summary>
        public long JobID
        {
            // -1 means no job ID is stored.
            get { return GetValueType<long>(ATTR_JOB_ID, -1); }
            set { this[ATTR_JOB_ID] = value; }
        }

        /// <summary>
        /// Gets/sets the NAME assigned to the entry.
        /// </summary>
        public string Name
        {
            get { return GetObject<string>(ATTR_NAME); }
            set { this[ATTR_NAME] = value; }
        }

        /// <summary>
        /// Gets/sets the IDENTND assigned to the entry.
        /// </summary>
        public string IdentND
        {
            get { return GetObject<string>(ATTR_IDENTND); }
            set { this[ATTR_IDENTND] = value; }
        }

        /// <summary>
        /// Gets/sets the COMMENTARY assigned to the entry.
        /// </summary>
        public string Commentary
        {
            get { return GetObject<string>(ATTR_COMMENTARY); }
            set { this[ATTR_COMMENTARY] = value; }
        }

        /// <summary>
        /// Gets/sets the EXPORTED assigned to the entry.
        /// </summary>
        public bool Exported
        {
            // An unset value reads as false, the same rule the index normalizer uses.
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
            /// Maps null to false so that entries without a value land in the "not exported" index
            /// bucket and this[false] finds them.
            /// </summary>
            public object Normalize(object obj)
            {
                return (obj != null) ? obj : false;
            }
            #endregion //Implementation INormalizer
        }
        #endregion //Public properties

        #region Public methods
        /// <summary>
        /// Convert this instance to a user friendly single line text.
        /// </summary>
        /// <returns>User readable single line text.</returns>
        public override string ToString()
        {
            // Shows the stored name, which may be null for an entry without a name.
            return GetObject<string>(ATTR_NAME);
        }
        #endregion //Public methods
    }

    /// <summary>
    /// Meta data table representing the &quot;TB_AVGBS_DEL_JOBS&quot; table, which serves to save 
    /// all deleted mutations that do not exist as Job any longer.
    /// </summary>
    public sealed class DeletedJobList : MetaDataList<DeletedJob>
    {
        #region Public constants
        /// <summary>
        /// Internal link to the table name.
        /// </summary>
        public const string TABLE_NAME = "TB_AVGBS_DEL_JOBS";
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
        public DeletedJobList(TBConnection connection)
            : base(delegate() { return new DeletedJob(); })
        {
            this.connection = connection;
            // The list subscribes to the connection's event and never unsubscribes, so it lives as
            // long as the connection does.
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
            // Drops the cached entries so they are loaded again from the table on the next access.
            this.Reset();
        }
        #endregion //Constructor / Initialization

        #region Public properties
        /// <summary>
        /// Gets the internal database table, which holds the Deleted jobs.
        /// </summary>
        protected override Table Table
        {
            get
            {
                // The table wrapper is created on first access and then reused for the life of the
                // list.
                if (this.table == null)
                {
                    this.table = new DBTable(connection, DeletedJobList.TABLE_NAME);
                }
                return this.table;
            }
        }

        /// <summary>
        /// Gets a list of deleted Jobs by its index.
        /// </summary>
        public new DeletedJob this[int index]
        {
            // Replaces the base indexer so that the typed entry is returned.
            get { return base.GetItemByIndex(index); }
        }

        /// <summary>
        /// Gets the enumerator which contain a bolean value and 
        /// filtered on the selected contained value.
        /// </summary>
        public ICollection<DeletedJob> this[bool exported]
        {
            get
            {
                ICollection<DeletedJob> o;
                // The lookup goes through the normalized EXPORTED index, so false also covers rows
                // whose value is null.
                if (TryGetWithIndex(DeletedJob.ATTR_EXPORTED, exported, out o))
                {
                    return o;
                }
                // No match gives an empty array, never null, so callers can enumerate the result
                // directly.
                return new DeletedJob[0];
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Retrieves deleted job with specified <c>id</c>.
        /// </summary>
        /// <param name="id">Identifier of deleted job to find.</param>
        /// <returns><c>true</c> if a deleted job with the specified <c>id</c> could be found; otherwise <c>false</c>.</returns>
        public bool Contains(int id)
        {
            // Searches by the ID column, not by JOB_ID; an int is widened to the long key.
            DeletedJob o;
            return TryGetWithIndex(DeletedJob.ATTR_ID, id, out o);
        }

        /// <summary>
        /// Retrieves deleted job with specified <c>id</c>.
        /// </summary>
        /// <param name="id">Identifier of deleted job to find.</param>
        /// <param name="deljob">The deleted job with the given id (if found). Otherwise <c>null</c>.</param>
        /// <returns><c>true</c> if a deleted job with the specified <c>id</c> could be found; otherwise <c>false</c>.</returns>
        public bool TryGet(int id, out DeletedJob deljob)
        {
            // deljob is null when the lookup fails.
            return TryGetWithIndex(DeletedJob.ATTR_ID, id, out deljob);
        }
        #endregion //Methods
    }
}
