using System;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.CH.AVGBS.DataModel;
using Autodesk.Map.IM.Data.Jobs3;

namespace BELDERIX.IM.CH.AVGBS.Implementations.CH
{
    /// <summary>
    /// Implementation for generating the export filenames for property descriptions in CH.
    /// </summary>
    [Implementation("CH")]
    public class FilenameFactory
    {
        /// <summary>
        /// Database Connection, which might be propagated in order to 
        /// perform DB modifications.
        /// </summary>
        protected TBConnection connection;

        /// <summary>
        /// Constructor for all inheriting classes which need a database connection.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        public FilenameFactory(TBConnection connection)
        {
            // Kept for subclasses that override the naming and need to read from or write to the
            // database.
            this.connection = connection;
        }

        /// <summary>
        /// Indicates whether or not the filename should be a user input.
        /// </summary>
        public virtual bool IsFilenameModifiable
        {
            get { return true; }
        }

        /// <summary>
        /// Indicates whether or not the map filename should be a user input.
        /// </summary>
        public virtual bool IsMapFilenameModifiable
        {
            get { return true; }
        }

        /// <summary>
        /// Retrieves the filename of the property description working on the selected properties.
        /// </summary>
        /// <param name="properties">The selected properties.</param>
        /// <returns>
        /// The default filename for the file.
        /// </returns>
        public virtual string GetPropertiesExportFilename(PropertyInfoList properties)
        {
            // An empty selection yields no filename, so callers must treat null as nothing to
            // export.
            if (properties.Count == 0)
            {
                return null;
            }
            // The current date goes into the name in the short date format of the current culture,
            // so the name differs between machines with different regional settings.
            return string.Format(BELDERIX.IM.CH.AVGBS.Properties.Resources.PropertyDescFilenameCH, DateTime.Now.ToShortDateString());
        }

        /// <summary>
        /// Retrieves the default filenames for the mutation and mapinformation files on the given pending job.
        /// </summary>
        /// <param name="job">The pending job.</param>
        /// <param name="mapFilename">The mapfilename</param>
        /// <returns>
        /// The default mutation information filename for the selected job.
        /// </returns>
        public virtual string GetPendingJobExpFilename(Job job, out string mapFilename)
        {
            // Without a job both outputs are null, so callers have to check the map filename as
            // well as the return value.
            if (job == null)
            {
                mapFilename = null;
                return null;
            }
            // The map file and the information file share the job name and date, so the two
            // exports for one job can be matched up.
            mapFilename = string.Format(BELDERIX.IM.CH.AVGBS.Properties.Resources.MutationMapFilenameCH, job.Name, DateTime.Now.ToShortDateString());

            return string.Format(BELDERIX.IM.CH.AVGBS.Properties.Resources.MutationInformationFilenameCH, job.Name, DateTime.Now.ToShortDateString());
        }

        /// <summary>
        /// Retrieves the filename of the deleted job.
        /// </summary>
        /// <param name="delJob">The deleted mutation.</param>
        /// <returns>
        /// The default mutation information filename for the selected deleted job.
        /// </returns>
        public virtual string GetDelJobExpFilename(DeletedJob delJob)
        {
            // A null withdrawn change yields no filename and callers must handle null.
            if (delJob == null)
            {
                return null;
            }
            // The name is built from the deleted job's stored name, which may be null if it was
            // never set.
            return string.Format(BELDERIX.IM.CH.AVGBS.Properties.Resources.WithdrawnMutationFilenameCH, delJob.Name, DateTime.Now.ToShortDateString());
        }
    }
}
