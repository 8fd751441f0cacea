/*
 * Collects the settings for one export run, checks them, and works out which feature ids to
 * export. The settings are the connection, the chosen Ili model, the selected Ili tables grouped
 * by feature class name, the output and log files, a fid flag and a feature-selection strategy.
 * SetSelectedTables fills the name-keyed multimap, and the topic and feature class queries,
 * IsValidData and every strategy read it. Each nested FeatureSelectionData subclass turns the
 * selection into a map from feature class to sorted ids, taking either everything or the features
 * matched against a polygon perimeter. That perimeter comes from the user, a job, or chosen
 * area-topology features. Until a real strategy is assigned, the null strategy fails validation,
 * and the export-all and perimeter strategies switch the connection's selected job per table and
 * back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using BELDERIX.IM.CH.InterlisExport.API;
using BELDERIX.IM.CH.InterlisExport.Properties;
using BELDERIX.IM.CH.InterlisExport.UI;
using log4net;
using Autodesk.Map.IM.Collections.Generic;
using Autodesk.Map.IM.AreaTopology.Analysis;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DAL;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Data.DAL.Schema;
using static Autodesk.Map.IM.Data.Spatial_Mask;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.PlaneGeometry;
using Autodesk.Map.IM.Tools.Extensions;

namespace BELDERIX.IM.CH.InterlisExport
{
    /// <summary>
    /// Class to store all the data required for export.
    /// </summary>
    class ItfExportData
    {
        /// <summary>
        /// Class-wide logger that the nested strategies also write to, except
        /// SearchFeaturesInAreaTopologies, which declares a local logger named after the runtime
        /// type that hides this one.
        /// </summary>
        private static readonly ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Maps a feature class name to every selected Ili table on that class, so one name can
        /// carry several tables. Values are compared with IliTableEqualityComparer, which treats
        /// two tables as the same when table name and topic id match.
        /// </summary>
        private readonly MultiHashMap<string, IliTable, List<IliTable>> selectedFcNameToIliTable = new MultiHashMap<string, IliTable, List<IliTable>>(
            Autodesk.Map.IM.Collections.Generic.EqualityComparers.StringEqualityComparer.Instance,
            Autodesk.Map.IM.Collections.Generic.ContainerManipulators.CollectingListManipulator<IliTable>.Instance,
            new IliTableEqualityComparer());
        
        /// <summary>
        /// Starts as the null strategy, so FeatureSelection is never null and IsValidData reports a
        /// missing filter until a real strategy is assigned.
        /// </summary>
        private FeatureSelectionData featureSelection = NullSelectionImpl.Instance;

        /// <summary>
        /// A connection is required, and it cannot be replaced later because the Connection setter
        /// is private.
        /// </summary>
        internal ItfExportData(TBConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            this.Connection = connection;
            this.WriteFids = false;
        }
        
        #region Properties
        
        internal TBConnection Connection
        {
            get;
            private set;
        }
        
        /// <summary>
        /// Must be set before IsValidData can succeed; it is the first thing checked.
        /// </summary>
        internal IliModel IliModel
        {
            get; 
            set;
        }
        
        /// <summary>
        /// Exposes the live multimap rather than a copy, so callers that change it bypass the
        /// checks in SetSelectedTables.
        /// </summary>
        internal MultiHashMap<string, IliTable, List<IliTable>> SelectedFcNameToIliTable
        {
            get 
            {
                return this.selectedFcNameToIliTable;
            }
        }
        
        /// <summary>
        /// IsValidData requires this to be set, its root to exist and the file to pass the
        /// writeability check.
        /// </summary>
        internal FileInfo OutputFile
        {
            get;
            set;
        }

        internal FileInfo LogFile
        {
            get;
            set;
        }
        
        /// <summary>
        /// The setter rejects null, so replacing a strategy always needs another strategy object;
        /// the null strategy itself is the only placeholder.
        /// </summary>
        internal FeatureSelectionData FeatureSelection
        {
            get 
            { 
                return this.featureSelection; 
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                this.featureSelection = value;
            }
        }

        internal bool WriteFids
        {
            get;
            set;
        }
        
        #endregion
        
        /// <summary>
        /// Replaces the whole selection. The map is cleared first, and any table whose FeatureClass
        /// lookup yields null aborts with an ArgumentException. In that case the map keeps only the
        /// tables added before the bad one. An empty collection simply leaves the map empty.
        /// </summary>
        internal void SetSelectedTables(ICollection<IliTable> tables)
        {
            if (tables == null)
            {
                throw new ArgumentNullException("tables");
            }
            this.SelectedFcNameToIliTable.Clear();
            foreach (IliTable iliTable in tables)
            {
                FeatureClass featureClass = iliTable.FeatureClass;
                if (featureClass == null)
                {
                    throw new ArgumentException(
                        "At least one of the given tables contains invalid data since the corresponding feature class can't be found.",
                        "tables");
                }
                else
                {
                    // The key is the feature class name, so two tables on the same class end up in
                    // one value list, which IsScanConfigurationValid later compares.
                    this.SelectedFcNameToIliTable.AddValue(featureClass.Name, iliTable);
                }
            }
        }
        
        /// <summary>
        /// Returns each distinct topic of the selected tables in ascending SortOrder. Topics are
        /// deduplicated by IliTopicName, and a later table's topic object replaces an earlier one
        /// with the same name. Example: tables in topics with SortOrder 3, 1 and 3 give two topics
        /// ordered 1, 3. An empty selection gives an empty list.
        /// </summary>
        internal List<IliTopic> GetSelectedIliTopics()
        {
            //--- Collect unique topics
            var ht = new HashMap<string, IliTopic>();
            foreach (var tables in this.SelectedFcNameToIliTable.Values)
            {
                foreach (var table in tables)
                {
                    var tp = table.GetIliTopic();
                    ht.Put(tp.IliTopicName, tp);
                }
            }
            //--- Sort topics befor returning the list
            var ret = new List<IliTopic>(ht.Values);
            // List.Sort is not stable, so topics with equal SortOrder come back in no guaranteed
            // order.
            ret.Sort((IliTopic x, IliTopic y) => { return Comparer<long>.Default.Compare(x.SortOrder, y.SortOrder); });
            return ret;
        }

        /// <summary>
        /// Returns a list containing all feature classes that are selected for export.
        /// </summary>
        internal List<FeatureClass> GetSelectedFeatureClasses()
        {
            // One entry is added per table, not per class. Two tables on one class give that class
            // twice. ExportAllData removes such duplicates with a hash set.
            List<FeatureClass> selected = new List<FeatureClass>(this.SelectedFcNameToIliTable.ValuesCount);
            foreach (var items in this.SelectedFcNameToIliTable.Values)
            {
                foreach (var item in items)
                {
                    selected.Add(item.FeatureClass);
                }
            }
            return selected;
        }

        /// <summary>
        /// Runs the checks in a fixed order and returns the first failure's message. The order is
        /// model, tables, scan settings, output file, log file, strategy and connection privileges.
        /// The message is null only when every check passes. Changing the order changes which
        /// warning the user sees when several things are missing.
        /// </summary>
        internal bool IsValidData(out string errorMessage)
        {
            if (this.IliModel == null)
            {
                errorMessage = Resources.WarningInterlisModelNeededBeforeContinue;
                return false;
            }
            
            if (this.SelectedFcNameToIliTable.ValuesCount == 0)
            {
                errorMessage = Resources.WarningFeatureClassNeededBeforeContinue;
                return false;
            }

            string s;
            // The per-class scan check runs before any file check. Its message lists the offending
            // feature classes inside the ScanUpDownConfigurationNotValid format.
            if (!this.IsScanConfigurationValid(out s))
            {
                errorMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.ScanUpDownConfigurationNotValid, s);
                return false;
            }

            if (this.OutputFile == null)
            {
                errorMessage = Resources.WarningInterlisDataFileNeededBeforeContinue;
                return false;
            }
            // A file without a directory skips this test. Otherwise only the root of the path must
            // exist, not the directory itself.
            if (this.OutputFile.Directory != null && !this.OutputFile.Directory.Root.Exists)
            {
                errorMessage = Resources.WarningInterlisDataPathIsNotValid;
                return false;
            }
            if (!this.OutputFile.IsWriteable())
            {
                errorMessage = Resources.WarningInterlisDataFileIsWriteProtected;
                return false;
            }

            if (this.LogFile == null)
            {
                errorMessage = Resources.WarningLogFileNeededBeforeContinue;
                return false;
            }
            if (this.LogFile.Directory != null && !this.LogFile.Directory.Root.Exists)
            {
                errorMessage = Resources.WarningLogPathIsNotValid;
                return false;
            }
            if (!this.LogFile.IsWriteable())
            {
                errorMessage = Resources.WarningLogFileIsWriteProtected;
                return false;
            }

            // The strategy fills errorMessage itself. With the null strategy this fails with the
            // filter-needed warning.
            if (!this.FeatureSelection.IsValidData(out errorMessage))
            {
                return false;
            }

            // The last gate asks IliExport.InsertPriviliges about the connection and passes on its
            // message unchanged.
            if(!IliExport.InsertPriviliges(this.Connection, out errorMessage))
            {
                return false;
            }

            // Cleared explicitly because the two calls above also write to errorMessage.
            errorMessage = null;
            return true;
        }
        
        /// <summary>
        /// Returns whether the current scan configuration is valid, i.e. all tables in <see cref="P:SelectedFcNameToIliTable" />
        /// with the same FC name have equal scan configurations.
        /// </summary>
        /// <param name="invalidTablesString">Contains all invalid tables found by this search</param>
        /// <returns>
        /// <c>true</c> iff the scan configuration is valid.
        /// </returns>
        private bool IsScanConfigurationValid(out string invalidTablesString)
        {
            // Starts empty and grows by one formatted class name for each class whose tables
            // disagree. It stays empty when all are consistent.
            invalidTablesString = "";
            var retVal = true;
            foreach (var tables in this.selectedFcNameToIliTable.Values)
            {
                // Classes with a single table cannot conflict and are skipped.
                if (tables.Count > 1)
                {
                    // The first table's ScanForParent and ScanForChild serve as the reference for
                    // the rest of the list.
                    var enumerator = tables.GetEnumerator();
                    enumerator.MoveNext();
                    var scanUp = enumerator.Current.ScanForParent;
                    var scanDown = enumerator.Current.ScanForChild;
                    while (enumerator.MoveNext())
                    {
                        // At the first table that differs in either flag, its class name is
                        // appended and the inner loop stops. Other classes are still checked.
                        // Example: three tables on one class with (parent, child) of (true,
                        // false), (true, false) and (false, false) fail at the third, so the class
                        // name is appended once.
                        if (scanUp != enumerator.Current.ScanForParent || scanDown != enumerator.Current.ScanForChild)
                        {
                            invalidTablesString += string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.FeatureClass0, enumerator.Current.FeatureClass.Name);
                            retVal = false;
                            break;
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Implements the abstract base class of all <see cref="T:FeatureSelectionData"/> objects (Strategy patter).
        /// </summary>
        internal abstract class FeatureSelectionData : INotifyPropertyChanged
        {
            /// <summary>
            /// Back reference to the owning export data, used to read the selected tables and the
            /// connection. It stays null only in NullSelectionImpl.
            /// </summary>
            protected readonly ItfExportData data;

            internal abstract bool ScanForChildrenNeeded { get; }

            /// <summary>
            /// Relation scanning defaults to needed. Only ExportAllData turns it off.
            /// </summary>
            internal virtual bool ScanRelationsNeeded
            {
                get
                {
                    return true;
                }
            }

            /// <summary>
            /// Every real strategy must be bound to an export data object, so a null argument is
            /// rejected.
            /// </summary>
            protected FeatureSelectionData(ItfExportData data)
            {
                if (data == null)
                {
                    throw new ArgumentNullException("data");
                }
                this.data = data;
            }
            
            /// <summary>
            /// The parameterless path leaves data null, so only the null implementation is allowed
            /// to use it. The runtime type test rejects any other subclass at construction.
            /// </summary>
            protected FeatureSelectionData()
            {
                if (!(this is NullSelectionImpl))
                {
                    throw new NotSupportedException("Sub classes aren't allowed to use this constructor except for the null implementation.");
                }
            }

            internal abstract bool IsValidData(out string errorMessage);

            /// <summary>
            /// Implementations clear and return the map when the status display requests
            /// cancellation, so callers get an empty map rather than a partial one.
            /// </summary>
            internal abstract MultiHashMap<FeatureClass, long, BTreeSet<long>> GetSelectedFids(IExportStatusDisplay statusDisplay);
            
            #region INotifyPropertyChanged
            
            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// The handler is copied to a local first, so an unsubscribe between the null check and
            /// the call cannot lead to invoking null.
            /// </summary>
            protected void InvokePropertyChanged(String propertyName)
            {
                PropertyChangedEventHandler handler = this.PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            #endregion

        }

        /// <summary>
        /// Implements the export all selection strategie.
        /// </summary>
        internal sealed class ExportAllData : FeatureSelectionData
        {
            /// <summary>
            /// Exports every feature of each selected class. No perimeter is involved, so neither
            /// relations nor children need scanning.
            /// </summary>
            internal ExportAllData(ItfExportData data) : base(data)
            {
            }

            internal override bool ScanRelationsNeeded
            {
                get
                {
                    return false;
                }
            }

            internal override bool ScanForChildrenNeeded
            {
                get
                {
                    return false;
                }
            }

            internal override bool IsValidData(out string errorMessage)
            {
                errorMessage = null;
                return true;
            }

            /// <summary>
            /// Ids are gathered per distinct feature class rather than per table. Area-topology
            /// line classes are added when their centroid class is selected.
            /// </summary>
            internal override MultiHashMap<FeatureClass, long, BTreeSet<long>> GetSelectedFids(IExportStatusDisplay statusDisplay)
            {
                statusDisplay.Minimum = 0;
                // The progress range is the number of selected tables, while one step is taken per
                // class in the set built below.
                statusDisplay.Maximum = data.SelectedFcNameToIliTable.ValuesCount;
                // Each class maps to a B-tree set ordered by Int64Comparer, so its ids are kept
                // sorted and each id is stored once.
                MultiHashMap<FeatureClass, long, BTreeSet<long>> result = new MultiHashMap<FeatureClass, long, BTreeSet<long>>(
                    new Autodesk.Map.IM.Collections.Generic.ContainerManipulators.BTreeSetManipulator<long>(
                    Autodesk.Map.IM.Collections.Generic.Comparers.Int64Comparer.Instance));
                // The hash set collapses classes that appear once per table in
                // GetSelectedFeatureClasses into a single entry.
                Autodesk.Map.IM.Collections.Generic.HashSet<FeatureClass> unprocessedFCs = Autodesk.Map.IM.Collections.Generic.HashSet<FeatureClass>.Items(
                    Autodesk.Map.IM.Collections.Generic.EqualityComparers.DefaultEqualityComparer<FeatureClass>.Instance,
                    data.GetSelectedFeatureClasses());

                #region Add Topology Line Features
                // For every area topology whose centroid class is selected,
                // the line feature class has to be added as well.

                foreach (Topology topology in data.Connection.Topologies)
                {
                    // Only area topologies are considered. If the centroid class is selected, the
                    // line class joins the set. A line class already present stays single.
                    if (topology.Type == TopologyType.Area)
                    {
                        AreaTopology at = (AreaTopology)topology;
                        if (unprocessedFCs.Contains(at.CentroidClass))
                        {
                            unprocessedFCs.Put(at.LineClass);
                        }
                    }
                }
                #endregion

                // The job active at the start is remembered so each per-class switch can return to
                // it.
                var actualJob = this.data.Connection.Jobs.Selected;
                logger.InfoFormat(CultureInfo.InvariantCulture, "actual Job = {0} [{1}]", actualJob.ID, actualJob.Name);

                foreach (FeatureClass featureClass in unprocessedFCs)
                {
                    var changedJobFC = false;
                    // Added line classes usually have no table of their own, so they skip the job
                    // lookup and are read in the current job.
                    if (data.SelectedFcNameToIliTable.ContainsKey(featureClass.Name))
                    {
                        IliTable iliTable = null;

                        // jobid
                        ICollection<IliTable> iliTables = data.SelectedFcNameToIliTable[featureClass.Name];
                        if (!Autodesk.Map.IM.Tools.Extensions.CollectionExtensions.IsNullOrEmpty(iliTables))
                        {
                            foreach (IliTable iTable in iliTables)
                            {
                                // Picks the first table whose own FClassName equals the class
                                // name; if none matches, no job switch happens.
                                if (featureClass.Name == iTable.FClassName)
                                {
                                    iliTable = iTable;
                                    break;
                                }
                            }
                        }

                        if (iliTable != null)
                        {
                            // A JobId of 0, or one equal to the current job, leaves the selected
                            // job alone.
                            if (iliTable.JobId != 0 && iliTable.JobId != actualJob.ID)
                            {
                                Job newJob = null;
                                // The target job is taken from the connection's job list or,
                                // failing that, is the maintenance job when the id matches. An
                                // unknown id means no switch and the class is read in the current
                                // job.
                                if (this.data.Connection.Jobs.Contains(iliTable.JobId))
                                {
                                    newJob = this.data.Connection.Jobs[iliTable.JobId];
                                }
                                else if (iliTable.JobId == this.data.Connection.Jobs.MaintenanceJob.ID)
                                {
                                    newJob = this.data.Connection.Jobs.MaintenanceJob;
                                }
                                
                                if (newJob != null)
                                {
                                    // Only a successful switch marks the class for restoring. A
                                    // refused switch is logged as a warning and reading continues
                                    // in the current job. Exceptions from the switch are not
                                    // caught here.
                                    if (this.data.Connection.Jobs.SetSelectedJob(newJob)) 
                                    {
                                        changedJobFC = true;
                                        var text = string.Format("iliTable [{0}], jobid changed to {1}", iliTable.IliTableName, iliTable.JobId);
                                        logger.Info(text);
                                    }
                                    else
                                    {
                                        var text = "iliTopicId {0}, iliTable {1}, cannot change jobid to {2}";
                                        logger.WarnFormat(CultureInfo.InvariantCulture, text, iliTable.IliTopicId, iliTable.IliTableName, iliTable.JobId);
                                    }
                                }
                            }
                        }
                    }

                    // The cast picks the string overload of GetFeatureIDs. The ids are read while
                    // any switched job is still selected, before the restore below.
                    var fids = featureClass.GetFeatureIDs((string)null);
                    if (changedJobFC)
                    {
                        // Restoring is done before the ids are stored or cancellation is checked,
                        // so a cancel never leaves a switched job active. A failed restore is only
                        // logged.
                        if (!this.data.Connection.Jobs.SetSelectedJob(actualJob))
                        {
                            logger.ErrorFormat(CultureInfo.InvariantCulture, "Error by change to actual Job {0}", actualJob.Name);
                        }
                    }
                    // Classes without features get no key in the result.
                    if (fids.Count > 0)
                    {
                        result.PutValues(featureClass, fids);
                        // Shows the running total of ids across all classes so far.
                        statusDisplay.FeatureCount = result.ValuesCount;
                    }
                    // Cancellation is checked once per class. The partial result is cleared so the
                    // caller sees an empty map.
                    if (statusDisplay.CancelRequested)
                    {
                        result.Clear();
                        return result;
                    }
                    statusDisplay.PerformStep();
                }
                return result;
            }
        }

        /// <summary>
        /// Implements the strategie to select through a geographical perimeter [polygon].
        /// </summary>
        internal class PerimeterSelectionData : FeatureSelectionData
        {
            /// <summary>
            /// Holds the unioned and simplified form of whatever was assigned, or null.
            /// </summary>
            private MultiPolygon perimeter;
            private bool onlyInsidePerimeter;

            internal PerimeterSelectionData(ItfExportData data)
                : base(data)
            {
            }
            
            /// <summary>
            /// The setter raises a change event even when the value is unchanged.
            /// </summary>
            internal bool OnlyInsidePerimeter
            {
                get 
                { 
                    return this.onlyInsidePerimeter; 
                }
                set
                {
                    this.onlyInsidePerimeter = value;
                    this.InvokePropertyChanged("OnlyInsidePerimeter");
                }
            }

            /// <summary>
            /// A non-null value goes through SimplifyPerimeter before it is stored, so reading the
            /// property back returns the merged, hole-free shape rather than the assigned object.
            /// Null is stored as is.
            /// </summary>
            internal MultiPolygon Perimeter
            {
                get 
                { 
                    return this.perimeter; 
                }
                set
                {
                    if (value != null)
                    {
                        this.perimeter = this.SimplifyPerimeter(value);
                    }
                    else
                    {
                        this.perimeter = value;
                    }
                    this.InvokePropertyChanged("Perimeter");
                }
            }

            /// <summary>
            /// Child scanning is needed only when features may reach beyond the perimeter, that is
            /// when not limited to inside features.
            /// </summary>
            internal override bool ScanForChildrenNeeded
            {
                get
                {
                    return !this.OnlyInsidePerimeter;
                }
            }

            /// <summary>
            /// Fails on a null or empty perimeter, then tests every polygon with the connection's
            /// default spatial tolerance and stops at the first one that is not valid.
            /// </summary>
            internal override bool IsValidData(out string errorMessage)
            {
                if (this.Perimeter == null || this.Perimeter.Count == 0)
                {
                    errorMessage = Resources.WarningPerimeterNeededBeforeContinue;
                    return false;
                }
                double tolerance = data.Connection.DefaultSpatialTolerance;
                foreach (Polygon polygon in this.Perimeter)
                {
                    if (!polygon.IsValid(tolerance))
                    {
                        errorMessage = Resources.SelectionGeometryIsNotValid;
                        return false;
                    }
                }
                errorMessage = null;
                return true;
            }
                        
            internal override MultiHashMap<FeatureClass, long, BTreeSet<long>> GetSelectedFids(IExportStatusDisplay statusDisplay)
            {
                // Progress is split into tasks. NextTask is called once before the table pass and
                // once before the topology pass.
                ExportStatusDisplaySequence subStatusDisplay = new ExportStatusDisplaySequence(statusDisplay, 5, 1);
                MultiHashMap<FeatureClass, long, BTreeSet<long>> result = new MultiHashMap<FeatureClass, long, BTreeSet<long>>(
                    new Autodesk.Map.IM.Collections.Generic.ContainerManipulators.BTreeSetManipulator<long>(
                    Autodesk.Map.IM.Collections.Generic.Comparers.Int64Comparer.Instance));
                subStatusDisplay.NextTask();
                subStatusDisplay.Minimum = 0;
                // One step per selected table, including tables that are skipped below.
                subStatusDisplay.Maximum = data.SelectedFcNameToIliTable.ValuesCount;

                var actualJob = data.Connection.Jobs.Selected;
                logger.InfoFormat(CultureInfo.InvariantCulture, "actual Job = {0} [{1}]", actualJob.ID, actualJob.Name);
                
                // Iterates tables rather than distinct classes, so a class with two tables is
                // queried twice. Both results go into the same sorted set, so no id is duplicated.
                foreach (ICollection<IliTable> iliTables in data.SelectedFcNameToIliTable.Values)
                {
                    foreach (IliTable iliTable in iliTables)
                    {
                        // Checked before each table, and any collected ids are dropped on cancel.
                        if (subStatusDisplay.CancelRequested)
                        {
                            result.Clear();
                            return result;
                        }

                        FeatureClass featureClass = iliTable.FeatureClass;
                        // Attribute tables and tables not marked InsideSelect add nothing in this
                        // pass but still advance the progress.
                        if (featureClass.IsAttributeTable || !iliTable.InsideSelect)
                        {
                            subStatusDisplay.PerformStep();
                            continue;
                        }

                        var changedJobFC = false;
                        // Unlike the export-all strategy, a JobId of 0 is not excluded here. It
                        // still leads to a switch only if that id is found in the job list or
                        // equals the maintenance job.
                        if (iliTable.JobId != actualJob.ID)
                        {
                            Job newJob = null;
                            if (data.Connection.Jobs.Contains(iliTable.JobId))
                            {
                                newJob = data.Connection.Jobs[iliTable.JobId];
                            }
                            else if (iliTable.JobId == this.data.Connection.Jobs.MaintenanceJob.ID)
                            {
                                newJob = this.data.Connection.Jobs.MaintenanceJob;
                            }

                            if (newJob != null)
                            {
                                var jobChanged = false;

                                // An exception from the switch is logged at info level and treated
                                // as a refused switch, so the query runs in the current job.
                                try
                                {
                                    jobChanged = this.data.Connection.Jobs.SetSelectedJob(newJob);
                                }
                                catch (Exception ex)
                                {
                                    logger.Info(ex.Message);
                                }

                                if (jobChanged)
                                {
                                    changedJobFC = true;
                                    var text = string.Format("iliTable [{0}], jobid changed to {1}", iliTable.IliTableName, iliTable.JobId);
                                    logger.Info(text);
                                }
                                else
                                {
                                    var text = "iliTopicId {0}, iliTable {1}, cannot change jobid to {2}";
                                    logger.WarnFormat(CultureInfo.InvariantCulture, text, iliTable.IliTopicId, iliTable.IliTableName, iliTable.JobId);
                                }
                            }
                        }

                        // Inside-only mode ignores each table's mask and uses GetDefaultInsideMask
                        // for every table. Otherwise the table's own SpatialMask decides how
                        // features must relate to the perimeter.
                        ICollection<long> fids = this.OnlyInsidePerimeter ?
                            featureClass.GetFeatureIDs(GetDefaultInsideMask(), this.Perimeter) :
                            featureClass.GetFeatureIDs(iliTable.SpatialMask, this.Perimeter);
                        if (fids.Count > 0)
                        {
                            result.PutValues(featureClass, fids);
                        }
                        subStatusDisplay.PerformStep();
                        // The original job is restored after each table, so the next table starts
                        // from the same job.
                        if (changedJobFC)
                        {
                            if (!this.data.Connection.Jobs.SetSelectedJob(actualJob))
                            {
                                logger.ErrorFormat(CultureInfo.InvariantCulture, "Error by change to actual Job {0}", actualJob.Name);
                            }
                        }
                    }
                }
                subStatusDisplay.NextTask();
                // The topology pass adds to the same result map, so its ids merge with the table
                // pass.
                SearchFeaturesInAreaTopologies(subStatusDisplay, result);
                return result;
            }

            /// <summary>
            /// For each area topology whose centroid class is selected, adds the topology's
            /// features that belong with the perimeter. In inside-only mode it adds just the line
            /// features inside the perimeter. Otherwise it builds an outer perimeter and keeps the
            /// polygons that overlap it. It then adds the centroids inside those polygons and the
            /// lines bordering them, so no area is exported half-formed.
            /// </summary>
            protected void SearchFeaturesInAreaTopologies(IExportStatusDisplay statusDisplay, MultiHashMap<FeatureClass, long, BTreeSet<long>> fidMap)
            {
                List<AreaTopology> areaTopologies = new List<AreaTopology>();
                foreach (Topology topology in data.Connection.Topologies)
                {
                    if (topology.Type == TopologyType.Area)
                    {
                        areaTopologies.Add((AreaTopology)topology);
                    }
                }
                statusDisplay.Minimum = 0;
                // The progress maximum counts every area topology, but steps are taken only for
                // those with a selected centroid class.
                statusDisplay.Maximum = areaTopologies.Count;
                
                ILog logger = log4net.LogManager.GetLogger(this.GetType());
                foreach (AreaTopology topology in areaTopologies)
                {
                    if (data.SelectedFcNameToIliTable.ContainsKey(topology.CentroidClass.Name))
                    {
                        // Cancel clears the entire map, including ids from the table pass.
                        if (statusDisplay.CancelRequested)
                        {
                            fidMap.Clear();
                            return;
                        }
                        if (this.OnlyInsidePerimeter)
                        {
                            logger.InfoFormat("Finding line fids in perimeter for topology {0}.", topology.Name);
                            // Only the line class is filled here. Centroids enter only through the
                            // table pass.
                            ICollection<long> lineFIDs = topology.LineClass.GetFeatureIDs(GetDefaultInsideMask(), this.Perimeter);
                            fidMap.PutValues(topology.LineClass, lineFIDs);
                        }
                        else
                        {
                            // Here comes the special part of scan down:
                            //   A plan that covers all polygons of an area topology is needed.
                            //   This plan includes all features of the area topology (no matter wether they lie
                            //   completly inside the perimeter or not), as if the selection happens
                            //   through the polygons surrounding box instead of the polygon itself
                            //   if the surroundings of the polygon still match the conditions
                            logger.InfoFormat("Building perimeter for topology {0}.", topology.Name);
                            // Virtual, so TopologySelectionData can hand back its own perimeter
                            // for the chosen topology.
                            MultiPolygon topologyOuterPerimeter = this.BuildPerimeterForTopology(topology);
                            // An empty outer perimeter adds nothing for this topology, but the
                            // step and log below still happen.
                            if (topologyOuterPerimeter.Count != 0)
                            {
                                logger.InfoFormat("Finding polygon fids for topology {0}.", topology.Name);
                                // The interaction query gives a broad candidate set. Candidates
                                // are then narrowed by the area check in the loop below.
                                Struct polygonInteractsMask = new Struct();
                                polygonInteractsMask.AnyInteract = true;
                                Autodesk.Map.IM.Collections.Generic.HashSet<long> polygonFIDs =
                                    Autodesk.Map.IM.Collections.Generic.HashSet<long>.Items(Autodesk.Map.IM.Collections.Generic.EqualityComparers.Int64EqualityComparer.Instance,
                                                        topology.PolygonClass.GetFeatureIDs(polygonInteractsMask, topologyOuterPerimeter));
                                // Each outer-perimeter polygon is added under its position as key,
                                // and the key list records the same numbers. Example: three
                                // polygons get keys 0, 1 and 2.
                                PlanePartition<int> topologyOuterPerimeterPlanePartition = new PlanePartition<int>();
                                List<int> topologyOuterPerimeterPlanePartitionKeys = new List<int>();
                                foreach (Polygon topologyOuterPerimeterPolygon in topologyOuterPerimeter)
                                {
                                    topologyOuterPerimeterPlanePartition.AddPolygon(topologyOuterPerimeterPlanePartitionKeys.Count, topologyOuterPerimeterPolygon.ToPolygon2D());
                                    topologyOuterPerimeterPlanePartitionKeys.Add(topologyOuterPerimeterPlanePartitionKeys.Count);
                                }
                                int[] topologyOuterPerimeterArray = topologyOuterPerimeterPlanePartitionKeys.ToArray();
                                    
                                // The polygon table is read directly so ids and geometries can be
                                // fetched in batches instead of loading whole features.
                                ITable polygonTable = topology.PolygonClass.Connection.GetSchemaInfo().GetTable(topology.PolygonClass.Name);
                                List<KeyValuePair<IAttribute, Type>> attributes = new List<KeyValuePair<IAttribute, Type>>(2);
                                {
                                    Autodesk.Map.IM.Data.DAL.Schema.IAttribute polygonIDAttribute;
                                    // Column order matters: index 0 is the primary key read as
                                    // long, index 1 the geometry, matching polygonInfo[0] and
                                    // polygonInfo[1] below.
                                    polygonIDAttribute = polygonTable.GetAttribute(topology.PolygonClass.Attributes.PrimaryKey.Name);
                                    attributes.Add(new KeyValuePair<IAttribute, Type>(polygonIDAttribute, typeof(long)));
                                }
                                {
                                    IAttribute polygonGeometryAttribute;
                                    polygonGeometryAttribute = polygonTable.GetAttribute(topology.PolygonClass.Attributes.Geometry.Name);
                                    attributes.Add(new KeyValuePair<IAttribute, Type>(polygonGeometryAttribute, typeof(Geometry)));
                                }
                                // Each item of the enumerable is a where clause with its
                                // parameters over the candidate ids. Every batch is selected in
                                // turn.
                                foreach (KeyValuePair<string, IList<Autodesk.Map.IM.Data.Provider.DataParameter>> whereParameters in data.Connection.BuildMultipleInConditionsEnumerable(polygonFIDs, topology.PolygonClass.Attributes.PrimaryKey))
                                {
                                    string whereClause = whereParameters.Key;
                                    ICollection<Autodesk.Map.IM.Data.Provider.DataParameter> parameters = whereParameters.Value;
                                    foreach (object[] polygonInfo in polygonTable.Select(attributes.ToArray(), whereClause, parameters, Autodesk.Map.IM.Data.Provider.CommandRewriter.OptimizationLevel.Moderate))
                                    {
                                        long id = (long)polygonInfo[0];
                                        Polygon perimeterPolygon = polygonInfo[1] as Polygon;
                                        bool isInBoundingBox = false;

                                        if (perimeterPolygon != null)
                                        {
                                            // The partition is cloned per candidate so key -1
                                            // never builds up in the shared one. Since perimeter
                                            // keys start at 0, -1 cannot clash with them.
                                            PlanePartition<int> boundingBoxOfSelectedPolygon = topologyOuterPerimeterPlanePartition.Clone();
                                            boundingBoxOfSelectedPolygon.AddPolygon(-1, perimeterPolygon.ToPolygon2D());
                                            // A candidate is kept only when the area calculation
                                            // over the perimeter keys together with key -1 returns
                                            // at least one area. An empty result, or a geometry
                                            // that is not a Polygon, removes its id.
                                            if (boundingBoxOfSelectedPolygon.CalculateAreasForKeys(new[] { topologyOuterPerimeterArray, new int[] { -1 } }).Length !=  0)
                                            {
                                                isInBoundingBox = true;
                                            }
                                        }

                                        if (!isInBoundingBox)
                                        {
                                            polygonFIDs.Remove(id);
                                        }
                                    }
                                }
                                topologyOuterPerimeterPlanePartition = null;

                                // The surviving ids are copied into an array, which serves as the
                                // ICollection<long> the element finder takes. The set and
                                // partition references are dropped beforehand so they can be
                                // collected during the lookups.
                                var topologyPolygonArray = new long[polygonFIDs.Count];
                                polygonFIDs.CopyTo(topologyPolygonArray, 0);
                                polygonFIDs = null;
                                // The finder is disposed when done. Centroids inside, and lines
                                // bordering, the kept polygons go into the map under their own
                                // classes.
                                using (IElementFinder elementFinder = new ElementFinder(topology.Connection, topology))
                                {
                                    logger.InfoFormat("Finding centroid fids for topology {0}.", topology.Name);
                                    ICollection<long> centroidFIDs = elementFinder.CentroidsFidsInside((ICollection<long>)topologyPolygonArray);
                                    fidMap.PutValues(topology.CentroidClass, centroidFIDs);
                                    centroidFIDs = null;
                                    logger.InfoFormat("Finding line fids for topology {0}.",topology.Name);
                                    ICollection<long> lineFIDs = elementFinder.LineFidsBordering((ICollection<long>)topologyPolygonArray);
                                    topologyPolygonArray = null;
                                    fidMap.PutValues(topology.LineClass, lineFIDs);
                                }
                            }
                        }
                        // Logged and stepped for each topology that passed the centroid-class
                        // test, whether or not anything was found.
                        logger.InfoFormat("Finished searching features for topology {0}.", topology.Name);
                        statusDisplay.PerformStep();
                    }
                }
            }

            /// <summary>
            /// Builds the outer perimeter for a topology. Polygons that interact with the perimeter
            /// and share area with it are kept with their holes cleared. They are then unioned, and
            /// holes in the union are stripped repeatedly until none remain. The result is a set of
            /// solid outlines that completely contain every polygon the perimeter reaches.
            /// </summary>
            protected virtual MultiPolygon BuildPerimeterForTopology(AreaTopology topology)
            {
                // Ermittle Gebiet in das Polgyone fallen, die diese Periemter berühren
                Struct polygonIntersectMask = new Struct();
                polygonIntersectMask.AnyInteract = true;
                ICollection<long> polygonFIDs = topology.PolygonClass.GetFeatureIDs(polygonIntersectMask, this.Perimeter);

                // Same keyed perimeter partition as in SearchFeaturesInAreaTopologies, used for
                // the per-candidate area test.
                PlanePartition<int> topologyOuterPerimeterPlanePartition = new PlanePartition<int>();
                List<int> topologyOuterPerimeterPlanePartitionKeys = new List<int>();
                foreach (Polygon topologyOuterPerimeterPolygon in this.Perimeter)
                {
                    topologyOuterPerimeterPlanePartition.AddPolygon(topologyOuterPerimeterPlanePartitionKeys.Count, topologyOuterPerimeterPolygon.ToPolygon2D());
                    topologyOuterPerimeterPlanePartitionKeys.Add(topologyOuterPerimeterPlanePartitionKeys.Count);
                }
                int[] topologyOuterPerimeterArray = topologyOuterPerimeterPlanePartitionKeys.ToArray();
                
                // Collects the accepted polygon outlines under keys 0, 1, 2 and so on.
                PlanePartition<int> topologyCompletePerimeterPlanePartition = new PlanePartition<int>();
                Autodesk.Map.IM.Collections.Generic.HashSet<int> topologyCompletePerimeterPlanePartitionKeys = new Autodesk.Map.IM.Collections.Generic.HashSet<int>(Autodesk.Map.IM.Collections.Generic.EqualityComparers.Int32EqualityComparer.Instance);
                int mergeAt = 100;
                ITable polygonTable = topology.PolygonClass.Connection.GetSchemaInfo().GetTable(topology.PolygonClass.Name);
                List<KeyValuePair<IAttribute, Type>> attributes = new List<KeyValuePair<IAttribute, Type>>(2);
                {
                    IAttribute polygonGeometryAttribute;
                    polygonGeometryAttribute = polygonTable.GetAttribute(topology.PolygonClass.Attributes.Geometry.Name);
                    attributes.Add(new KeyValuePair<IAttribute, Type>(polygonGeometryAttribute, typeof(Geometry)));
                }
                foreach (KeyValuePair<string, IList<Autodesk.Map.IM.Data.Provider.DataParameter>> whereParameters in data.Connection.BuildMultipleInConditionsEnumerable(polygonFIDs, topology.PolygonClass.Attributes.PrimaryKey))
                {
                    string whereClause = whereParameters.Key;
                    ICollection<Autodesk.Map.IM.Data.Provider.DataParameter> parameters = whereParameters.Value;
                    foreach (object[] polygonInfo in polygonTable.Select(attributes.ToArray(), whereClause, parameters, Autodesk.Map.IM.Data.Provider.CommandRewriter.OptimizationLevel.Moderate))
                    {
                        // Only the geometry column is selected here, so it sits at index 0.
                        Polygon polygon = polygonInfo[0] as Polygon;
                        if (polygon != null)
                        {
                            // Holes are cleared before conversion so each accepted polygon
                            // contributes its full outline to the union.
                            polygon.ClearHoles();
                            Polygon2D polygon2D = polygon.ToPolygon2D();
                            // Same clone-per-candidate area test as in
                            // SearchFeaturesInAreaTopologies.
                            PlanePartition<int> boundingBoxOfSelectedPolygon = topologyOuterPerimeterPlanePartition.Clone();
                            boundingBoxOfSelectedPolygon.AddPolygon(-1, polygon2D);
                            if (boundingBoxOfSelectedPolygon.CalculateAreasForKeys(new[] { topologyOuterPerimeterArray, new[] { -1 } }).Length != 0)
                            {
                                topologyCompletePerimeterPlanePartition.AddPolygon(topologyCompletePerimeterPlanePartitionKeys.Count, polygon2D);
                                topologyCompletePerimeterPlanePartitionKeys.Add(topologyCompletePerimeterPlanePartitionKeys.Count);
                                if (topologyCompletePerimeterPlanePartition.FragmentCount >= mergeAt)
                                {
                                    mergeAt = topologyCompletePerimeterPlanePartition.FragmentCount;
                                    mergeAt = mergeAt + (mergeAt / 2);
                                }
                            }
                        }
                    }
                }

                // Each pass unions the collected outlines and strips any inner rings. If rings
                // were found, the stripped polygons become the input of another pass. Example:
                // four polygons around an untouched fifth union into one shape with an inner ring.
                // The ring is removed, and the next pass yields one solid shape with no rings,
                // which is returned.
                while (true)
                {
                    Polygon2D[] unionedPerimeters = topologyCompletePerimeterPlanePartition.CalculateUnionAreas(topologyCompletePerimeterPlanePartitionKeys);
                    var hadInnerRings = false;
                    var result = new MultiPolygon();
                    foreach (Polygon2D polygon in unionedPerimeters)
                    {
                        if (polygon.InnerRingCount != 0) 
                        {
                            hadInnerRings = true;
                            // Rings are removed from the last index down so removals don't shift
                            // rings not yet visited. This changes the objects in
                            // unionedPerimeters, which the rebuild below reuses.
                            for (int i = polygon.InnerRingCount - 1; i >= 0; i--)
                            {
                                polygon.RemoveInnerRingAt(i);
                            }
                        }
                        result.Add(polygon.ToPolygon());
                    }
                    // Returns only after a pass in which no union polygon had an inner ring.
                    if (hadInnerRings == false)
                    {
                        return result;
                    }
                    // The next pass starts from a fresh partition and keys over the hole-free
                    // polygons, with the cleanup threshold reset to 100.
                    topologyCompletePerimeterPlanePartition = new PlanePartition<int>();
                    topologyCompletePerimeterPlanePartitionKeys.Clear();
                    mergeAt = 100;
                    foreach (Polygon2D fixedPolygon in unionedPerimeters)
                    {
                        topologyCompletePerimeterPlanePartition.AddPolygon(topologyCompletePerimeterPlanePartitionKeys.Count, fixedPolygon);
                        topologyCompletePerimeterPlanePartitionKeys.Add(topologyCompletePerimeterPlanePartitionKeys.Count);
                        if (topologyCompletePerimeterPlanePartition.FragmentCount >= mergeAt)
                        {
                            bool allowAllSegments = true;
                            // Once fragments reach the threshold, the partition is cleaned over
                            // all keys with all segments allowed. The threshold then moves to one
                            // and a half times the remaining count.
                            topologyCompletePerimeterPlanePartition.CleanUp(new[] { topologyCompletePerimeterPlanePartitionKeys }, null, allowAllSegments);
                            mergeAt = topologyCompletePerimeterPlanePartition.FragmentCount;
                            mergeAt = mergeAt + (mergeAt / 2);
                        }
                    }
                }
            }
            
            /// <remarks>
            /// Der Perimeter wird in Abhängigkeit der ausgewählten Toleranz angepasst. Nun zerfällt der Perimeter manchmal in zwei lose enden.
            /// Wenn man diese Enden dann über die Topologie-Klasse in Combain filtern möchte bleiben die enden unbearbeitet bestehen + zusammenführen
            /// </remarks>
            protected virtual MultiPolygon SimplifyPerimeter(MultiPolygon origPerimeter)
            {
                // Merges the assigned polygons into one union, simplifies each part with the
                // connection's default tolerance and keeps only outer rings. Null polygons and
                // those that fail conversion to 2D are skipped.
                if (origPerimeter == null)
                {
                    throw new ArgumentNullException("origPerimeter");
                }
                PlanePartition<int> planePartition = new PlanePartition<int>(Autodesk.Map.IM.Collections.Generic.EqualityComparers.Int32EqualityComparer.Instance);
                Autodesk.Map.IM.Collections.Generic.HashSet<int> keys = new Autodesk.Map.IM.Collections.Generic.HashSet<int>(Autodesk.Map.IM.Collections.Generic.EqualityComparers.Int32EqualityComparer.Instance);
                int mergeAt = 100;
                for (int i = 0; i < origPerimeter.Count; i++)
                {
                    Polygon polygon = origPerimeter[i];
                    if (polygon != null)
                    {
                        Polygon2D polygon2d;
                        try
                        {
                            polygon2d = polygon.ToPolygon2D();
                        }
                        catch (Autodesk.Map.IM.Graphic.Exceptions.InvalidGeometryException)
                        {
                            continue;
                        }
                        // The key is the polygon's index in the input, so skipped entries leave
                        // gaps in the keys, which the union does not need to be dense.
                        planePartition.AddPolygon(i, polygon2d);
                        keys.Add(i);
                        // Cleanup runs whenever the fragment count reaches the threshold. The
                        // threshold then becomes the count after cleanup plus half of it. Example:
                        // at 100 fragments cleanup leaves 80, so the next cleanup comes at 120.
                        if (planePartition.FragmentCount >= mergeAt)
                        {
                            bool allowAllSegments = true;
                            planePartition.CleanUp(new[] { keys }, null, allowAllSegments);
                            mergeAt = planePartition.FragmentCount;
                            mergeAt = mergeAt + (mergeAt / 2);
                        }
                    }
                }
                Polygon2D[] unionedPolygons = planePartition.CalculateUnionAreas(keys);
                List<Polygon2D> simplifiedPolygons = new List<Polygon2D>();
                foreach (Polygon2D unionedPolygon in unionedPolygons)
                {
                    Polygon2D simplifiedPolygon = unionedPolygon.GetSimplified(Tolerance.Create(data.Connection.DefaultSpatialTolerance));
                    // Only the outer ring is kept, so any hole left after simplification
                    // disappears from the perimeter.
                    simplifiedPolygons.Add(new Polygon2D(simplifiedPolygon.OuterRing));
                }
                MultiPolygon result = new MultiPolygon();
                foreach (Polygon2D simplifiedPolygon in simplifiedPolygons)
                {
                    result.Add(simplifiedPolygon.ToPolygon());
                }
                return result;
            }

            /// <summary>
            /// Matches features inside, covered by, equal to, or on the perimeter. A new mask is
            /// built on every call, so no caller can alter a shared one.
            /// </summary>
            private static Struct GetDefaultInsideMask()
            {
                return new Struct { Inside = true, CoveredBy = true, Equal = true, On = true };
            }
        }

        /// <summary>
        /// Implements the job selection strategie.
        /// </summary>
        internal sealed class JobSelectionData : PerimeterSelectionData
        {
            private Job selectedJob;

            internal JobSelectionData(ItfExportData data) : base(data)
            {
            }

            #region Properties

            internal Job SelectedJob
            {
                get 
                { 
                    return this.selectedJob; 
                }
                set
                {
                    // The job is stored and announced before the perimeter changes, so listeners
                    // see the SelectedJob event ahead of the Perimeter event.
                    this.selectedJob = value;
                    this.InvokePropertyChanged("SelectedJob");
                    if (value == null)
                    {
                        this.Perimeter = null;
                    }
                    else
                    {
                        // Only polygon or multipolygon job perimeters are taken. Any other
                        // geometry leaves no perimeter.
                        JobPerimeter jobPerimeter = value.GetJobPerimeter(PerimeterType.SelectArea);
                        if (jobPerimeter == null)
                        {
                            this.Perimeter = null;
                        }
                        else if (jobPerimeter.Geometry is Polygon)
                        {
                            // A single polygon is wrapped in a one-element multipolygon. The
                            // Perimeter setter then simplifies it like any other value.
                            this.Perimeter = new MultiPolygon(new[] { (Polygon)jobPerimeter.Geometry });
                        }
                        else if (jobPerimeter.Geometry is MultiPolygon)
                        {
                            this.Perimeter = (MultiPolygon)jobPerimeter.Geometry;
                        }
                        else
                        {
                            this.Perimeter = null;
                        }
                    }
                }
            }

            #endregion

            /// <summary>
            /// Reports a missing job before a missing perimeter, then defers to the base checks on
            /// polygon validity.
            /// </summary>
            internal override bool IsValidData(out string errorMessage)
            {
                if (this.SelectedJob == null)
                {
                    errorMessage = Resources.WarningJobNeededBeforeContinue;
                    return false;
                }
                if (this.Perimeter == null || this.Perimeter.Count == 0)
                {
                    errorMessage = Resources.WarningJobWithPerimeterNeededBeforeContinue;
                    return false;
                }
                return base.IsValidData(out errorMessage);
            }
        }

        /// <summary>
        /// Implements the strategie to select by using an area topology.
        /// </summary>
        internal sealed class TopologySelectionData : PerimeterSelectionData
        {
            private AreaTopology topology;
            private IList<Feature> topologyFeatures = new List<Feature>(0);

            internal TopologySelectionData(ItfExportData data)
                : base(data)
            {
                // Starts with inside-only mode off, so topology handling goes through
                // BuildPerimeterForTopology and child scanning is reported as needed.
                base.OnlyInsidePerimeter = false;
            }

            #region Properties

            internal AreaTopology Topology
            {
                get 
                { 
                    return this.topology; 
                }
                set
                {
                    // Only a different topology object counts as a change. The perimeter is then
                    // cleared, but TopologyFeatures keeps its current list.
                    if (!ReferenceEquals(this.topology, value))
                    {
                        this.topology = value;
                        this.InvokePropertyChanged("Topology");
                        this.Perimeter = null;
                    }
                }
            }

            internal IList<Feature> TopologyFeatures
            {
                get 
                { 
                    return this.topologyFeatures; 
                }
                set
                {
                    // Null is rejected. The list is stored, and its polygon geometries, with holes
                    // cleared, form the new perimeter.
                    if (value == null)
                    {
                        throw new ArgumentNullException("value");
                    }
                    this.topologyFeatures = value;
                    this.InvokePropertyChanged("TopologyFeatures");
                    MultiPolygon polygons = new MultiPolygon();
                    foreach (Feature feature in value)
                    {
                        // Features whose geometry is not a Polygon add nothing to the perimeter.
                        Polygon polygon = feature.Geometry as Polygon;
                        if (polygon != null)
                        {
                            polygon.ClearHoles();
                            polygons.Add(polygon);
                        }
                    }
                    // Assigning through the property sends the collected polygons through the
                    // union and simplification in SimplifyPerimeter.
                    this.Perimeter = polygons;
                }
            }

            #endregion

            /// <summary>
            /// Requires at least one feature. Unlike the job strategy, it returns without the base
            /// perimeter checks.
            /// </summary>
            internal override bool IsValidData(out string errorMessage)
            {
                if (this.TopologyFeatures.Count == 0)
                {
                    errorMessage = Resources.WarningTopologyFeaturesNeededBeforeContinue;
                    return false;
                }
                errorMessage = null;
                return true;
            }

            /// <summary>
            /// For the chosen topology, its own simplified perimeter is used directly as the outer
            /// perimeter. Any other area topology is built by the base method from the same
            /// perimeter.
            /// </summary>
            protected override MultiPolygon BuildPerimeterForTopology(AreaTopology areaTopology)
            {
                if (areaTopology.ID == this.Topology.ID)
                {
                    return this.Perimeter;
                }
                return base.BuildPerimeterForTopology(areaTopology);
            }
        }

        /// <summary>
        /// Null implementation of <see cref="FeatureSelectionData"/>.
        /// </summary>
        internal sealed class NullSelectionImpl : FeatureSelectionData
        {
            /// <summary>
            /// A single shared instance is created through the private constructor, which goes
            /// through the protected parameterless base constructor that only this type may use.
            /// </summary>
            private static readonly NullSelectionImpl instance = InitInstance();

            private static NullSelectionImpl InitInstance()
            {
                return new NullSelectionImpl();
            }

            private NullSelectionImpl()
            {
            }

            internal static NullSelectionImpl Instance
            {
                get 
                { 
                    return instance; 
                }
            }

            internal override bool ScanForChildrenNeeded
            {
                get
                {
                    throw new InvalidOperationException();
                }
            }

            internal override bool IsValidData(out string errorMessage)
            {
                errorMessage = Resources.WarningFilterNeededBeforeContinue;
                return false;
            }
            
            internal override MultiHashMap<FeatureClass, long, BTreeSet<long>> GetSelectedFids(IExportStatusDisplay statusDisplay)
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Value comparer for the selection multimap. Two tables are equal when their IliTableName
        /// matches ordinally and their IliTopicId is the same.
        /// </summary>
        private class IliTableEqualityComparer : IEqualityComparer<IliTable>
        {
            public bool Equals(IliTable x, IliTable y)
            {
                if (string.Equals(x.IliTableName, y.IliTableName, StringComparison.Ordinal) && x.IliTopicId == y.IliTopicId)
                {
                    return true;
                }
                return false;
            }

            public int GetHashCode(IliTable obj)
            {
                // Combines the two fields that Equals compares, so equal tables always produce
                // equal hash codes. Example: the same name under topic ids 1 and 2 usually hashes
                // differently, yet equal pairs always match.
                return obj.IliTableName.GetHashCode() ^ obj.IliTopicId.GetHashCode();
            }
        }
    }
}
