/*
 * Runs one of eight batch operations against the connected database: exports of property
 * descriptions, of a pending job or of an annulated job, and imports of ownership data or
 * enforcement states. The caller sets the properties first, then calls Run. Run checks the data
 * model row and gets the shared AVGBS instance from AVGBSFactory. It then validates the arguments
 * for the chosen OperationMode and dispatches to one export or import method. CheckOutputFileName
 * splits OutputFileName into the directory kept in outputPath and a bare file name, and the export
 * methods later join the two again.
 */
#region Using-Directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using BELDERIX.IM.CH.AVGBS.DataModel;
using BELDERIX.IM.CH.AVGBS.Implementations;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Batch;
using IBatchClient = Autodesk.Map.IM.Batch.Client;
#endregion

namespace BELDERIX.IM.CH.AVGBS
{
    
    sealed public class AVGBSBatchExecuter:Autodesk.Map.IM.Batch.Client
    {
        /// <summary>
        /// 1 to 4 export property descriptions, 5 a pending job, 6 an annulated job, and 7 and 8
        /// import from InputFileName. CheckArguments rejects 0 and any value above 8, but a
        /// negative value passes it, matches no case in Run and ends without a message.
        /// </summary>
        int _operationMode = 0;

        /// <summary>
        /// Read only by modes 7 and 8, and CheckArguments requires the file to exist.
        /// </summary>
        string _inputFileName = "";

        /// <summary>
        /// Modes 1 to 6 accept a file path with an extension, a directory, or nothing.
        /// CheckOutputFileName reduces it to a bare file name or an empty string.
        /// </summary>
        string _outputFileName = "";

        /// <summary>
        /// Used by mode 5 only. ExportPendingJob replaces it with a generated name when it is empty
        /// or the factory marks map names as not modifiable.
        /// </summary>
        string _mapFileName = "";

        /// <summary>
        /// Mode 5 only: the id must be greater than 2 and must exist in Connection.Jobs.
        /// </summary>
        long _jobId = 0;

        /// <summary>
        /// Mode 6 only: the id must be present in avgbs.DeletedJobs.
        /// </summary>
        int _annulatedJobId = 0;

        /// <summary>
        /// Mode 3 only: a where-condition passed to PropertyInfoFactory, and it must not be empty.
        /// </summary>
        string _exportFilterQuery = "";

        /// <summary>
        /// When true, modes 2 to 4 also export the properties that GetDependantProperties returns
        /// for the selection.
        /// </summary>
        bool _exportDependantProperties = true;

        /// <summary>
        /// Mode 4 only: every entry must parse as a long, and at least one entry is required.
        /// </summary>
        StringCollection _propertyFids = new StringCollection();

        /// <summary>
        /// Stays null until Run assigns it. CheckArguments and every export and import method read
        /// it, so they depend on Run having done that first.
        /// </summary>
        AVGBS avgbs;

        /// <summary>
        /// Assigned only by CheckOutputFileName, so only for modes 1 to 6. The export methods
        /// combine it with OutputFileName to form the target path.
        /// </summary>
        DirectoryInfo outputPath;

        public AVGBSBatchExecuter(TBConnection connection)
            : base(connection)
        { }


        public int OperationMode
        {
            get
            {
                return _operationMode;
            }
            set
            {
                _operationMode = value;
            }
        }

        public string InputFileName
        {
            get
            {
                return _inputFileName;
            }
            set
            {
                _inputFileName = value;
            }
        }

        public string OutputFileName
        {
            get
            {
                return _outputFileName;
            }
            set
            {
                _outputFileName = value;
            }
        }

        public string MapFileName
        {
            get
            {
                return _mapFileName;
            }
            set
            {
                _mapFileName = value;
            }
        }

        public long JobId
        {
            get
            {
                return _jobId;
            }
            set
            {
                _jobId = value;
            }
        }

        public int AnnulatedJobId
        {
            get
            {
                return _annulatedJobId;
            }
            set
            {
                _annulatedJobId = value;
            }
        }

        public string ExportFilterQuery
        {
            get
            {
                return _exportFilterQuery;
            }
            set
            {
                _exportFilterQuery = value;
            }
        }

        public bool ExportDependantProperties
        {
            get
            {
                return _exportDependantProperties;
            }
            set
            {
                _exportDependantProperties = value;
            }
        }

        public StringCollection PropertyFids
        {
            get
            {
                return _propertyFids;
            }
            set
            {
                _propertyFids = value;
            }
        }

        public override void Run()
        {
            // avgbs does not exist yet in this block, so failures go straight to the console and
            // log4net, and Run returns without running any operation.
            try
            {
                this.CheckAvgbsExtension();
                this.avgbs = AVGBSFactory.GetInstance(Connection);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                return;
            }
            // From here on, any exception, including validation failures from CheckArguments, is
            // reported through avgbs.UserFeedback.
            try
            {
                bool success = false;

                this.CheckArguments();

                switch (this.OperationMode)
                {
                    // All four property modes share ExportPropertis, which branches on the mode
                    // again to pick which properties to include.
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        success = this.ExportPropertis();
                        break;
                    case 5:
                        success = this.ExportPendingJob();
                        break;
                    case 6:
                        success = this.ExportDeletedJob();
                        break;
                    case 7:
                        success = this.ImportOwnershipData();
                        break;
                    case 8:
                        success = this.ImportEnforcementStates();
                        break;
                }
                // An operation that returns false gives no message here; any report of that
                // failure must come from the operation itself.
                if (success)
                {
                    avgbs.UserFeedback.ShowMessage(MessageType.Information, Properties.Resources.SuccessfullyFinished);
                }

            }
            catch (Exception ex)
            {
                avgbs.UserFeedback.ShowException(ex,this.GetType());
            }
        }

        /// <summary>
        /// Throws an ApplicationException with a resource message at the first broken rule. Its
        /// side effects are setting outputPath and possibly rewriting OutputFileName.
        /// </summary>
        void CheckArguments()
        {
            if (this.OperationMode == 0 || this.OperationMode > 8)
            {
                throw new ApplicationException(Properties.Resources.UnsupportedOpMode);
            }

            if (this.OperationMode == 7 || this.OperationMode == 8)
            {
                if (new FileInfo(this.InputFileName).Exists == false)
                {
                    throw new ApplicationException(Properties.Resources.InputFileDoesntExist);
                }
            }

            if (this.OperationMode >= 1 &&
                this.OperationMode <= 6)
            {
                this.CheckOutputFileName();
            }

            if (this.OperationMode == 5)
            {
                // The map name is checked for invalid characters only when one is given and the
                // factory lets it be kept. In the other cases ExportPendingJob replaces it anyway.
                if (string.IsNullOrEmpty(this.MapFileName) == false
                    && this.avgbs.FilenameFactory.IsMapFilenameModifiable
                    && this.MapFileName.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
                {
                    throw new ApplicationException(Properties.Resources.InvalidMapFileName);
                }

                if (this.JobId <= 2)
                {
                    throw new ApplicationException(Properties.Resources.InvalidJobId);
                }

                if (this.Connection.Jobs.Contains(this.JobId) == false)
                {
                    throw new ApplicationException(Properties.Resources.NoJobForId);
                }

                // The job qualifies only if it contains the LM_OWNERSHIP topic in the state
                // returned by avgbs.GetPendingJobState().
                Topic OPM = this.Connection.Topics["LM_OWNERSHIP"];

                bool opmIsPartOfJob = false;
                foreach (JobTopic jobtopic in this.Connection.Jobs[this.JobId].JobTopics)
                {
                    if (jobtopic.Topic == OPM
                        && jobtopic.CurrentJobState == avgbs.GetPendingJobState())
                    {
                        opmIsPartOfJob = true;
                        break;
                    }
                }

                if (opmIsPartOfJob == false)
                {
                    throw new ApplicationException(string.Format(Properties.Resources.TopicIsNotInJob, OPM.Caption));
                }
            }

            if (this.OperationMode == 6)
            {
                if (this.avgbs.DeletedJobs.Contains(this.AnnulatedJobId) == false)
                {
                    throw new ApplicationException(Properties.Resources.NoAnnJobForId);
                }
            }

            if (this.OperationMode == 3 && string.IsNullOrEmpty(this.ExportFilterQuery))
            {
                throw new ApplicationException(Properties.Resources.NoExpFilterQueryDefined);
            }

            if (this.OperationMode == 4)
            {
                if (this.PropertyFids.Count == 0)
                {
                    throw new ApplicationException(Properties.Resources.NoPropertyFidsSpecified);
                }

                // Parsing is checked here, so the TryParse in ExportPropertis never has to skip an
                // entry.
                foreach (string fid in this.PropertyFids)
                {
                    long tmpfid;
                    if (long.TryParse(fid, out tmpfid) == false)
                    {
                        throw new ApplicationException(
                            string.Format(Properties.Resources.SpcifiedFidIsInvalid, fid)
                            );
                    }
                }
            }
        }

        /// <summary>
        /// Examples with relative paths resolved against the current directory: "C:\out\p.xml"
        /// gives outputPath C:\out and OutputFileName "p.xml"; "C:\out" gives outputPath C:\out and
        /// an empty name; an empty value gives the current directory. The decision rests only on
        /// whether the last segment has an extension.
        /// </summary>
        void CheckOutputFileName()
        {
            if (string.IsNullOrEmpty(this.OutputFileName))
            {
                outputPath = new DirectoryInfo(Directory.GetCurrentDirectory());
            }
            else if(string.IsNullOrEmpty(Path.GetExtension(this.OutputFileName))==false)
            {
                outputPath = new DirectoryInfo(Path.GetDirectoryName(Path.GetFullPath(this.OutputFileName)));
                this.OutputFileName = Path.GetFileName(this.OutputFileName);
            }
            else
            {
                outputPath = new DirectoryInfo(Path.GetFullPath(this.OutputFileName));
                this.OutputFileName = "";
            }
        }
    
        /// <summary>
        /// Only checks whether TB_VERSION holds a row with this DATA_MODEL_CODE. The selected value
        /// is never read, and the absence of any row throws.
        /// </summary>
        void CheckAvgbsExtension()
        {
            using (Command cmd = this.Connection.CreateCommand())
            {
                cmd.CommandText="select 1 from TB_VERSION where DATA_MODEL_CODE = '3.3.2'";
                using (DataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read() == false)
                    {
                        throw new ApplicationException(Properties.Resources.ExtensionDoesntExist);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the property list according to the mode, adds dependants where requested, chooses
        /// the file name, and exports to outputPath.
        /// </summary>
        bool ExportPropertis()
        {
            PropertyInfoList exPropInfoList = new PropertyInfoList();

            switch (this.OperationMode)
            {
                case 1:
                    // The condition 1=1 matches every row, so mode 1 selects all properties.
                    exPropInfoList = this.avgbs.PropertyInfoFactory.GetPropertyInfo("1=1");
                    break;
                case 2:
                    // Takes the ExportPropertyList entry under the key false and collects the
                    // FidProperty of each item.
                    ICollection<ExportProperty> expProps = avgbs.ExportPropertyList[false];
                    List<long> propfids = new List<long>();
                    foreach (ExportProperty expProp in expProps)
                    {
                        propfids.Add(expProp.FidProperty);
                    }
                    exPropInfoList = avgbs.PropertyInfoFactory.GetPropertyInfo(propfids.ToArray());
                    break;
                case 3:
                    exPropInfoList = avgbs.PropertyInfoFactory.GetPropertyInfo(this.ExportFilterQuery);
                    break;
                case 4:
                    List<long> tmpfids = new List<long>();
                    foreach (Object fid in this.PropertyFids)
                    {
                        long tmpfid;
                        if (long.TryParse((string)fid, out tmpfid))
                        {
                            tmpfids.Add(tmpfid);
                        }
                    }
                    exPropInfoList = avgbs.PropertyInfoFactory.GetPropertyInfo(tmpfids.ToArray());
                    break;
            }

            // Dependants are never added for mode 1, whose 1=1 filter already matches every row.
            if (this.OperationMode != 1 && this.ExportDependantProperties == true)
            {
                exPropInfoList.AddRange(avgbs.PropertyInfoFactory.GetDependantProperties(exPropInfoList));
            }

            // A generated name overrides the user's name when none was given or when the factory
            // marks output names as not modifiable.
            if (string.IsNullOrEmpty(this.OutputFileName) || avgbs.FilenameFactory.IsFilenameModifiable == false)
            {
                this.OutputFileName = avgbs.FilenameFactory.GetPropertiesExportFilename(exPropInfoList);
            }

            // The last argument is true only for mode 2.
            return avgbs.ExportPropertyDescriptons(exPropInfoList,
                Path.Combine(outputPath.FullName, this.OutputFileName),
                this.OperationMode==2);
        }

        /// <summary>
        /// Finds the job that CheckArguments already verified, fills in missing or non-modifiable
        /// file names, and exports the job's mutated properties.
        /// </summary>
        bool ExportPendingJob()
        {
            Job job = this.Connection.Jobs[this.JobId];

            if (string.IsNullOrEmpty(this.OutputFileName)
                || avgbs.FilenameFactory.IsFilenameModifiable == false
                || string.IsNullOrEmpty(this.MapFileName)
                || avgbs.FilenameFactory.IsMapFilenameModifiable == false)
            {
                // Both names come from a single GetPendingJobExpFilename call, but each is applied
                // only if that name needs replacing.
                string outputfile, mapfile;

                outputfile = this.avgbs.FilenameFactory.GetPendingJobExpFilename(job, out mapfile);
                if (string.IsNullOrEmpty(this.OutputFileName)
                    || avgbs.FilenameFactory.IsFilenameModifiable == false)
                {
                    this.OutputFileName = outputfile;
                }

                if (string.IsNullOrEmpty(this.MapFileName)
                    || avgbs.FilenameFactory.IsMapFilenameModifiable == false)
                {
                    this.MapFileName = mapfile;
                }
            }

            PropertyInfoList mutatedProperties = this.avgbs.MutationFactory.GetPropertiesInJob(job);

            return this.avgbs.ExportMutationTable(job, mutatedProperties,
                Path.Combine(outputPath.FullName, this.OutputFileName),
                this.MapFileName);
        }

        /// <summary>
        /// The file name always comes from GetDelJobExpFilename, so OutputFileName is not used in
        /// mode 6. The method returns false if the job cannot be found.
        /// </summary>
        bool ExportDeletedJob()
        {
            DeletedJob deljob;
            if (this.avgbs.DeletedJobs.TryGet(this.AnnulatedJobId, out deljob))
            {
                return this.avgbs.ExportMutationTable(deljob, 
                    Path.Combine(outputPath.FullName, avgbs.FilenameFactory.GetDelJobExpFilename(deljob)));
            }
            return false;
        }

        /// <summary>
        /// Both imports delegate directly to avgbs using the file path that CheckArguments already
        /// verified.
        /// </summary>
        bool ImportOwnershipData()
        {
            return avgbs.ImportOwnershipData(this.InputFileName);
        }

        bool ImportEnforcementStates()
        {
            return avgbs.ImportEnforcementStates(this.InputFileName);
        }

    }
}
