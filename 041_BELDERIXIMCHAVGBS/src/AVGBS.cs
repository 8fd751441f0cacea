/*
 * Handles AVGBS XML exchange for one TBConnection: it exports property descriptions and mutation
 * tables to XML files, and it imports enforcement states and ownership data from them. The
 * constructor reads the settings and the language from TB_SETTINGS and picks batch or interactive
 * user feedback. The factories and import writers are assigned afterwards through their setters,
 * which also hook their progress events to UserFeedback.PerformStep. Each export puts one factory
 * result into a Transfer from GetTransferObject and writes it through WriteExportXmlFile. Each
 * import reads the file through ReadXmlFile and hands the collected items to a writer. Both
 * directions check the file against the XSD embedded in the assembly.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.IO;
using System.Reflection;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Workflows;

using log4net;

using BELDERIX.IM.CH.AVGBS.DataModel;
using BELDERIX.IM.CH.AVGBS.Implementations;
using BELDERIX.IM.CH.AVGBS.Properties;
using BELDERIX.IM.CH.AVGBS.Serialization;
using BELDERIX.IM.CH.Serialization;
using BELDERIX.IM.CH.AVGBS.Implementations.CH;
using System.Globalization;


namespace BELDERIX.IM.CH.AVGBS {

    /// <summary>
    /// PropertyFactory, MutationFactory, EnforcementStateImpWriter and OwnershipImpWriter stay null
    /// until they are assigned, and the matching export or import method dereferences them without
    /// a check.
    /// </summary>
    public sealed class AVGBS
    {
        /// <summary>
        /// True only when ProductInfo reports the batch engine; it decides which IUserFeedback
        /// implementation the constructor creates.
        /// </summary>
        private bool isBatchMode;
        private BELDERIX.IM.CH.AVGBS.Implementations.Implementation currentImplementation;
        private BELDERIX.IM.CH.AVGBS.DataModel.DeletedJobList deletedJobs;
        private BELDERIX.IM.CH.AVGBS.DataModel.ExportPropertyList exportProperties;
        /// <summary>
        /// Smallest item count at which an export or import starts the progress display; below it
        /// Start is never called, but Finish still is.
        /// </summary>
        private int progressBarThreshold = 50;
        private IUserFeedback userFeedback;
        private TBConnection connection;
        /// <summary>
        /// Defaults to true; GetSettings overwrites it only when the USE_DEL_JOBS row exists and
        /// its value is not NULL.
        /// </summary>
        private bool useDeletedJobs = true;
        /// <summary>
        /// Goes into HEADERSECTION.SENDER of every exported transfer; it stays empty when there is
        /// no SENDERNAME setting.
        /// </summary>
        private string senderName = "";
        /// <summary>
        /// Lower-case code set once by GetLanguage: either one of the accepted codes or the current
        /// culture's three-letter ISO name. GetCurrentLanguageId and IgnoreLanguage read it.
        /// </summary>
        private string language = String.Empty;
        private FilenameFactory filenameFactory;
        private PropertyFactory propertyFactory;
        private MutationFactory mutationFactory;
        private PropertyInfoFactory propertyInfoFactory;
        private EnfStateImpWriter enforcementStateImpWriter;
        private OwnershipImpWriter ownershipImpWriter;

        #region ID Constants

        private const string idPrefix = "x";
        private const string idPropertyDescPrefix = "a";
        private const string idCommentPrefix = "b";
        private const string idMutationTablePrefix = "c";
        private const string idAVMutationPrefix = "d";
        private const string idAffectedPropertyPrefix = "e";

        static public string IdPrefix {
            get { return "x"; }
        }

        static public string IdPropertyDescPrefix {
            get { return "a"; }
        }

        static public string IdCommentPrefix {
            get { return "b"; }
        }

        static public string IdMutationTablePrefix {
            get { return "c"; }
        }

        static public string IdAVMutationPrefix {
            get { return "d"; }
        }

        static public string IdAffectedPropertyPrefix {
            get { return "e"; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The settings and the language are read only here, so later changes in TB_SETTINGS are
        /// not seen by this instance. None of the factories or writers are created here.
        /// </summary>
        public AVGBS(TBConnection connection)
        {
            this.connection = connection;
            this.currentImplementation = Implementations.Implementations.GetCurrentImplementation(this.Connection);

            this.deletedJobs = new BELDERIX.IM.CH.AVGBS.DataModel.DeletedJobList(this.Connection);
            this.exportProperties = new BELDERIX.IM.CH.AVGBS.DataModel.ExportPropertyList(this.Connection);
            this.propertyInfoFactory = new PropertyInfoFactory(this.Connection);

            this.GetSettings();

            this.GetLanguage();

            if (ProductInfo.CurrentlyRunning == Product.BatchEngine)
            {
                this.isBatchMode = true;
                this.userFeedback = new BatchUserFeedback();
            }
            else
            {
                this.isBatchMode = false;
                this.userFeedback = new InteractiveUserFeedback();
            }


        }

        #endregion

        #region Properties

        public TBConnection Connection
        {
            get { return this.connection; }
        }

        public bool IsBatchMode
        {
            get { return this.isBatchMode; }
        }

        public int ProgressBarThreshold
        {
            get { return this.progressBarThreshold; }
            set { this.progressBarThreshold = value; }
        }

        public bool UseDeletedJobs
        {
            get
            {
                return this.useDeletedJobs;
            }
        }

        public string SenderName
        {
            get
            {
                return this.senderName;
            }
        }

        public BELDERIX.IM.CH.AVGBS.Implementations.Implementation CurrentImplementation
        {
            get { return this.currentImplementation; }
        }
        public BELDERIX.IM.CH.AVGBS.DataModel.DeletedJobList DeletedJobs {
            get { return this.deletedJobs; }
        }

        public BELDERIX.IM.CH.AVGBS.DataModel.ExportPropertyList ExportPropertyList {
            get { return this.exportProperties; }
        }

        public IUserFeedback UserFeedback
        {
            get { return this.userFeedback; }
        }

        public FilenameFactory FilenameFactory
        {
            get { return this.filenameFactory; }
            set { this.filenameFactory = value; }
        }

        public PropertyFactory PropertyFactory
        {
            get { return this.propertyFactory; }
            // Subscribes PropertyFactory_PropertyExported so that each exported property advances
            // the progress display. Assigning null throws here because the event is accessed on
            // the new value, and each assignment adds one more subscription.
            set {
                this.propertyFactory = value;
                this.propertyFactory.PropertyExported += new PropertyFactory.PropertyExportedEventHandler(this.PropertyFactory_PropertyExported);
            }
        }

        public MutationFactory MutationFactory
        {
            get { return this.mutationFactory; }
            set { 
                this.mutationFactory = value;
            }
        }

        public EnfStateImpWriter EnforcementStateImpWriter
        {
            get { return this.enforcementStateImpWriter; }
            set
            {
                // Hooks FeatureImported so that each imported enforcement state advances the
                // progress display; a null value throws at this line.
                this.enforcementStateImpWriter = value;
                this.enforcementStateImpWriter.FeatureImported += new EnfStateImpWriter.FeatureImportedEventHandler(this._enforcementStateImpWriter_FeatureImported);
            }
        }

        public OwnershipImpWriter OwnershipImpWriter
        {
            get { return this.ownershipImpWriter; }
            set
            {
                // Hooks FeatureImported so that each imported ownership item advances the progress
                // display; a null value throws at this line.
                this.ownershipImpWriter = value;
                this.ownershipImpWriter.FeatureImported += new OwnershipImpWriter.FeatureImportedEventHandler(this._ownershipImpWriter_FeatureImported);
            }
        }

        public PropertyInfoFactory PropertyInfoFactory
        {
            get { return this.propertyInfoFactory; }
        }


        #endregion

        #region Methods
        /// <summary>
        /// Returns the AVGBS transferobjekt. The object already holds the standard values for VERSION, ALIAS, SENDER, COMMENT
        /// and the standard DATASECTION.
        /// </summary>
        public Transfer GetTransferObject()
        {
            Transfer t = new Transfer();
            t.HEADERSECTION = new HeaderSection();
            // The version is fixed at 2.2 through the double constructor of decimal, and ALIAS is
            // an empty array rather than null.
            t.HEADERSECTION.VERSION = new decimal(2.2);
            t.HEADERSECTION.ALIAS = new Entries[0];
            t.HEADERSECTION.SENDER = this.senderName;
            // Format argument {0} is the Oracle user name of the connection, and {1} is the local
            // time in the current culture's default format.
            t.HEADERSECTION.COMMENT = String.Format(Resources.ExportHeaderComment, AVGBS.GetOraSchemaName(this.Connection),DateTime.Now.ToString());
            t.DATASECTION = new DataSection();
            return t;
        }

        public JobState GetPendingJobState()
        {
            return this.Connection.JobStates[2];
        }

        public bool ExportPropertyDescriptons(PropertyInfoList properties, string filename, bool maintaingloballst)
        {
            try
            {

                // Progress is shown only when there are at least ProgressBarThreshold properties;
                // the catch calls Finish before rethrowing, so the display also closes on failure.
                if (properties.Count >= this.ProgressBarThreshold)
                {
                    this.UserFeedback.Max = properties.Count;
                    this.UserFeedback.Description = Resources.ReadingProperties;
                    this.UserFeedback.Start();
                }

                // Descriptions are read with Jobs[1] selected, which is switched to unless the
                // selected job already has ID 1; the earlier selection is not restored.
                if (this.Connection.Jobs.Selected.ID != 1) this.Connection.Jobs.Selected = this.Connection.Jobs[1];

                Transfer AvgbsTransferObject = this.GetTransferObject();
                GB2AVGrundstuecksbeschrieb propDesc = this.PropertyFactory.GetPropertyDescriptions(properties);
                AvgbsTransferObject.DATASECTION.Items = new object[] { propDesc };

                // Finish runs before the write, so serialization and validation are not covered by
                // the progress display.
                this.UserFeedback.Finish();
                bool result = this.WriteExportXmlFile(AvgbsTransferObject, filename);
                // When maintaingloballst is true, the properties are marked exported even if
                // WriteExportXmlFile returned false.
                if(maintaingloballst) this.SetPropertiesExportedInList(properties);
                return result;
            }
            catch
            {
                this.UserFeedback.Finish();
                throw;
            }
           
        }

        void PropertyFactory_PropertyExported(object sender, EventArgs e)
        {
            this.UserFeedback.PerformStep();
        }

        /// <summary>
        /// Overload for a DeletedJob with no progress display and no job switch. After writing, the
        /// job is flagged Exported and saved whatever the validation result.
        /// </summary>
        public bool ExportMutationTable(DeletedJob deljob, string filename)
        {
            Transfer AvgbsTransferObject = this.GetTransferObject();
            GB2AVMutationstabelle mutbetable = this.MutationFactory.GetMutationTable(deljob);
            AvgbsTransferObject.DATASECTION.Items = new object[] { mutbetable };
            bool result = this.WriteExportXmlFile(AvgbsTransferObject, filename);
            deljob.Exported = true;
            deljob.Update();
            return result;
        }

        public bool ExportMutationTable(Job job, PropertyInfoList properties, string filename, string mapfilename)
        {
            try
            {

                if (properties.Count >= this.ProgressBarThreshold)
                {
                    this.UserFeedback.Max = properties.Count;
                    this.UserFeedback.Description = Resources.ReadingProperties;
                    this.UserFeedback.Start();
                }

                // Selects the given job by ID so that the mutation table is read in its context;
                // the selection stays on this job afterwards.
                if (this.Connection.Jobs.Selected.ID != job.ID) this.Connection.Jobs.Selected = job;

                Transfer AvgbsTransferObject = this.GetTransferObject();
                GB2AVMutationstabelle mutbetable = this.MutationFactory.GetMutationTable(job, properties, mapfilename);
                AvgbsTransferObject.DATASECTION.Items = new object[] { mutbetable };
                this.UserFeedback.Finish();
                return this.WriteExportXmlFile(AvgbsTransferObject, filename);
            }
            catch
            {
                this.UserFeedback.Finish();
                throw;
            }
        }

        /// <summary>
        /// Writes the target file first and then checks that written file against the embedded XSD.
        /// Every CheckResults entry is wrapped in an XmlSchemaException and shown, and in that case
        /// the method returns false.
        /// </summary>
        private bool WriteExportXmlFile(Transfer transferobject, string filename) {
            Serializer<Transfer> ser = new Serializer<Transfer>(new StreamReader(AVGBS.GetAvgbsXmlSchemaStream()));
            ser.Serialize(filename, transferobject);
            ser.CheckXmlContent(filename);
            if (ser.CheckResults.Count > 0)
            {
                this.UserFeedback.ShowXmlValidatonErrors(ser.CheckResults.Select(m => new System.Xml.Schema.XmlSchemaException(m)).ToList());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only properties found in ExportPropertyList by FidProperty are updated; the others are
        /// skipped silently. Each match gets Exported set to true, LastExport set to the current
        /// time and its own Update call.
        /// </summary>
        private void SetPropertiesExportedInList(PropertyInfoList properties)
        {
            foreach (PropertyInfo prop in properties.Values)
            {
                BELDERIX.IM.CH.AVGBS.DataModel.ExportProperty expprop;
                if (this.ExportPropertyList.TryGetProperty(prop.FidProperty, out expprop))
                {
                    expprop.Exported = true;
                    expprop.LastExport = DateTime.Now;
                    expprop.Update();
                }
            }
        }



        /// <summary>
        /// Returns false without writing anything when validation fails. The finally block closes
        /// the progress display on every path, including that early return and exceptions.
        /// </summary>
        public bool ImportEnforcementStates(string filename) {
            try {

                Transfer transferfile;
                if (! this.ReadXmlFile(filename, out transferfile)) {
                    return false;
                }

                List<GB2AVVollzugsgegenstaendeGB2AVVollzugsgegenstaendeVollzugsgegenstand> list = new List<GB2AVVollzugsgegenstaendeGB2AVVollzugsgegenstaendeVollzugsgegenstand>();
                // Collects the items from every GB2AVVollzugsgegenstaende block in DATASECTION and
                // ignores items of any other type. The size of the merged list decides whether
                // progress is shown.
                foreach (object o in transferfile.DATASECTION.Items) {
                    GB2AVVollzugsgegenstaende enfstate = o as GB2AVVollzugsgegenstaende;
                    if (enfstate != null) {
                        list.AddRange(enfstate.Items);
                    }
                }
                if (list.Count >= this.ProgressBarThreshold) {
                    this.UserFeedback.Max = list.Count;
                    this.UserFeedback.Description = Resources.WriteEnfStates;
                    this.UserFeedback.Start();
                }

                this.EnforcementStateImpWriter.ImportEnforcementStates(list);
                return true;
            }
            finally {
                this.UserFeedback.Finish();
            }
        }

        void _enforcementStateImpWriter_FeatureImported(object sender, EventArgs e) {
            this.UserFeedback.PerformStep();
        }

        public bool ImportOwnershipData(string filename) {
            try {
                Transfer transferfile;
                if (!this.ReadXmlFile(filename, out transferfile)) {
                    return false;
                }
                // Ownership data is written with Jobs[1] selected, unless the selected job already
                // has ID 1; the selection is not restored.
                if (this.Connection.Jobs.Selected.ID != 1) {
                    this.Connection.Jobs.Selected = this.Connection.Jobs[1];
                }
                List<Object> list = new List<object>();
                foreach (object o in transferfile.DATASECTION.Items) {
                    GB2AVEigentumsverhaeltnis ownershipdata = o as GB2AVEigentumsverhaeltnis;
                    if (ownershipdata != null) {
                        list.AddRange(ownershipdata.Items);
                    }
                }
                if (list.Count >= this.ProgressBarThreshold) {
                    this.UserFeedback.Max = list.Count;
                    this.UserFeedback.Description = Resources.WriteOwnershipData;
                    this.UserFeedback.Start();
                }

                // The writer receives the file name as well as the merged items from all
                // GB2AVEigentumsverhaeltnis blocks.
                this.OwnershipImpWriter.ImportOwnershipData(filename, list);
                return true;
            }
            finally {
                this.UserFeedback.Finish();
            }
        }

        /// <summary>
        /// Checks the file against the embedded XSD before deserializing. On failure the errors are
        /// shown and transfer stays null, so callers must test the return value before using
        /// transfer.
        /// </summary>
        private bool ReadXmlFile(string filename, out Transfer transfer) {

            transfer = null;

            Serializer<Transfer> ser = new Serializer<Transfer>(new StreamReader(AVGBS.GetAvgbsXmlSchemaStream()));
            if (!ser.CheckXmlContent(filename)) {
                this.UserFeedback.ShowXmlValidatonErrors(ser.CheckResults.Select(m => new System.Xml.Schema.XmlSchemaException(m)).ToList());
                return false;
            }

            transfer = ser.Deserialize(filename);

            return true;
        }

        void _ownershipImpWriter_FeatureImported(object sender, EventArgs e) {
            this.UserFeedback.PerformStep();
        }

        /// <summary>
        /// Both values come from rows with USER_ID 'ALL' and ITEMTHEMA 'AVGBS'; a missing row or a
        /// NULL value keeps the defaults.
        /// </summary>
        private void GetSettings()
        {
            using (Command command = new Command("", this.connection))
            {
                this.useDeletedJobs = true;
                // abs() followed by Convert.ToBoolean turns any nonzero ITEMVALUE into true and 0
                // into false; for example, -1 becomes 1 and so true.
                command.CommandText = "select abs(ITEMVALUE) from TB_SETTINGS where USER_ID = 'ALL' and ITEMTHEMA = 'AVGBS' and ITEMKEY = 'USE_DEL_JOBS'";
                Object value = command.ExecuteScalar();
                if (value != null && value.GetType() != typeof(DBNull))
                {
                    this.useDeletedJobs = Convert.ToBoolean(value);
                }
                command.CommandText = "select ITEMVALUE from TB_SETTINGS where USER_ID = 'ALL' and ITEMTHEMA = 'AVGBS' and ITEMKEY = 'SENDERNAME'";
                value = command.ExecuteScalar();
                if (value != null && value.GetType() != typeof(DBNull))
                {
                    this.senderName = value.ToString();
                }
            }
        }
        
        /// <summary>
        /// The stored value is lower-cased before the check, so 'FRA' is accepted as 'fra'.
        /// </summary>
        private void GetLanguage()
        {
            using (Command command = new Command("", this.connection))
            {
                command.CommandText = "select ITEMVALUE from TB_SETTINGS where USER_ID = 'ALL' and ITEMTHEMA = 'AVGBS' and ITEMKEY = 'LANGUAGE'";
                Object value = command.ExecuteScalar();
                if (value != null && value.GetType() != typeof(DBNull))
                {
                    this.language = value.ToString().ToLower();
                }                
            }
            
            // "ignore" is accepted as a value so that IgnoreLanguage can detect it. The culture
            // fallback below is not checked against this list, so a Spanish culture yields "spa".
            if(new[] {"deu","fra","ita","roh","eng","ignore"}.Contains(this.language)) return;

            // if no valid language is returned from the DB, we are using the current culture language.
            this.language = CultureInfo.CurrentCulture.ThreeLetterISOLanguageName;
        }

        /// <summary>
        /// We are not able to use the LangID of the SKM framework for the AVGBS framework. The LangIDs do not match. 
        /// So we have to provide the correct fallback.
        /// </summary>
        public int GetCurrentLanguageId()
        {
            // This uses the language setting, which falls back to the current culture; "ignore"
            // or anything unlisted maps to 1.
            switch (this.language)
            {
                // Example: a stored 'DEU' becomes 'deu' and maps to 2, while the culture fallback
                // "spa" reaches the default branch.
                case ("deu"): {return 2;}
                case ("fra"): {return 3;}
                case ("ita"): {return 4;}
                case ("roh"): {return 5;}
                case ("eng"): {return 6;}
                default: return 1;
            }
        }

        public bool IgnoreLanguage()
        {
            // Only a TB_SETTINGS row can produce this value, because culture names from the
            // fallback have three letters.
            if (this.language == "ignore") return true;
            else return false;
        }

        /// <summary>
        /// Shorthand that filters on the column named "fid".
        /// </summary>
        static public string BuildWhereClause(long[] fids, string alias) {
            return BuildWhereClause(fids, alias, "fid");
        }

        /// <summary>
        /// Builds "alias.attr in(...)" groups of at most 999 values joined by " or ", which keeps
        /// each list below Oracle's limit of 1000 IN-list entries. j counts the position inside the
        /// current group. Example: fids {5,7} with alias "p" give "p.fid in(5,7)", while 1000 fids
        /// give "fid in(f0,...,f998) or fid in(f999)". An empty array returns "", and an empty or
        /// null alias drops the prefix.
        /// </summary>
        static public string BuildWhereClause(long[] fids, string alias, string attributename) {
            string aliasprefix;
            if (String.IsNullOrEmpty(alias)) aliasprefix = "";
            else aliasprefix = alias + ".";
            string whereclause = "";
            int j = 0;
            for (int i = 0; i < fids.Length; i++) {
                if ((j == 0) && (whereclause.Length == 0))
                    whereclause = aliasprefix + attributename + " in(" + fids[i].ToString();
                else if ((j == 0) && (whereclause.Length > 0))
                    whereclause = whereclause + ") or " + aliasprefix + attributename + " in(" + fids[i].ToString();
                else if ((j > 0) && (j < 998))
                    whereclause = whereclause + "," + fids[i].ToString();
                else if (j == 998) {
                    whereclause = whereclause + "," + fids[i].ToString();
                    // After the 999th value of a group, j is set to -1 so that the increment below
                    // makes it 0 and the next value opens a new group.
                    j = -1;
                }
                // Closes the last open group, whichever branch the final value took.
                if (i == (fids.Length - 1))
                    whereclause = whereclause + ")";
                j++;
            }
            return whereclause;
        }

        /// <summary>
        /// Opens a new stream on each call for the XSD embedded under this manifest name;
        /// GetManifestResourceStream returns null if no resource has that name.
        /// </summary>
        static public Stream GetAvgbsXmlSchemaStream() {
            return Assembly.GetExecutingAssembly().GetManifestResourceStream("BELDERIX.IM.CH.AVGBS.Serialization.KS3-20060703.xsd");
        }

        static public string GetOraSchemaName(TBConnection connection)
        {
            // The cast has no type check, so a connection whose Identifier is not the Oracle
            // identifier throws InvalidCastException; the login user name serves as the schema
            // name.
            Autodesk.Map.IM.Data.Provider.ConnectionIdentifier.Oracle connectionIdentifier = (Autodesk.Map.IM.Data.Provider.ConnectionIdentifier.Oracle)connection.Identifier;
            return connectionIdentifier.UserName;
        }

        #endregion


    }
}
