/*
 * Builds the AG canton's export filenames from database lookups and the current local time.
 * Property exports look up the distinct number domain of the given properties, with a
 * two-character canton prefix, and refuse mixed domains. They then compare the property count
 * against a total of linked real estate, DPR and mine rows to pick "teil" or "alle". Pending-job
 * exports read the number domain and identification from the job's mutation perimeter and return
 * XML and PDF names sharing one stem. Both query paths change the connection's selected job first;
 * deleted jobs use values already on the object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Data.Provider;
using BELDERIX.IM.CH.AVGBS;

using JobInfo = Autodesk.Map.IM.Data.Jobs3.Job;
using BELDERIX.IM.CH.AVGBS.DataModel;
using System.Linq;
using System.Data;
using BELDERIX.IM.CH.AVGBS.Implementations;
using BELDERIX.IM.CH.AVGBS.Implementations.CH;
using BELDERIX.LM.AG.AVGBS.Properties;

namespace BELDERIX.LM.AG.AVGBS
{
    /// <summary>
    /// Constructs the export filenames for the canton:
    /// &lt;IDENTND&gt;_&lt;teil|alle&gt;_GSBA_&lt;yyyyMMddHHmmss&gt;.xml for property exports,
    /// &lt;IDENTND&gt;_&lt;JOBNAME&gt;_AVMUT_&lt;yyyyMMddHHmmss&gt;.xml/.pdf for pending jobs,
    /// &lt;IDENTND&gt;_&lt;JOBNAME&gt;_annullation_&lt;yyyyMMddHHmmss&gt;.xml for deleted jobs.
    /// </summary>
    [Implementation("AG")]
    public class FilenameFactoryAG : FilenameFactory
    {
        internal const string cantonPrefix = "AG";

        public FilenameFactoryAG(TBConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// Fixed to false, like the map filename below, so the name is always fully set by this
        /// class.
        /// </summary>
        public override bool IsFilenameModifiable
        {
            get
            {
                return false;
            }
        }

        public override bool IsMapFilenameModifiable
        {
            get
            {
                return false;
            }
        }

        public override string GetPropertiesExportFilename(PropertyInfoList properties)
        {
            // An empty property list yields null instead of a filename.
            if (properties.Count() == 0)
            {
                return null;
            }
            List<string> identnd = new List<string>();
            long lastObjects = 0;
            string date = DateTime.Now.ToString("yyyyMMddHHmmss");  // 4 Stellen Jahr, 2 Stellen Monat, 2 Stellen Tag, 2 Stellen Stunde, 2 Stellen Minute, 2 Stellen Sekunde

            // The lookups below run with job 1 selected; the selection stays changed after the
            // method returns.
            if (connection.Jobs.Selected.ID != 1L)
            {
                connection.Jobs.SetSelectedJob(connection.Jobs[1L]);
            }
            
            #region identnd and lastObject
            using (Command cmd = new Command("", this.connection))
            {
                // Oracle treats substr start 0 as 1, so the first two characters of the canton
                // value are prefixed to the domain number, and the outer joins keep properties
                // that have no domain.
                cmd.CommandText = "select distinct substr(c.VALUE,0,2)||d.NUMBERND identnd " +
                    "from LM_OW_PROPERTY p, LM_ND_NUMBER_DOMAIN d, LM_ND_CANTON_TBD c " +
                    "where p.FID_IDENTND = d.FID(+) and d.ID_CANTON = c.ID(+) and (" + BELDERIX.IM.CH.AVGBS.AVGBS.BuildWhereClause(properties.Keys.ToArray(), "p") + ")";
                using (DataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        identnd.Add(reader.GetString(0));
                    }
                }
                // Two or more distinct prefixed domains mean the properties span several number
                // ranges, which one filename cannot name, so the export is refused with all of
                // them listed.
                if (identnd.Count > 1)
                {
                    throw new ApplicationException(String.Format(Resources.PropertiesFromDifferentFOSNRs, String.Join(", ", identnd.ToArray())));
                }
                // Counts every property-linked real estate, DPR and mine row in the tables, not
                // only the selected properties; union all keeps duplicates.
                cmd.CommandText = "select count(*) from (select 1 from LM_OW_PROPERTY p, LM_OW_REAL_ESTATE re where p.FID = re.FID_OW_PROPERTY " +
                    "union all select 1 from LM_OW_PROPERTY p, LM_OW_DPR d where p.FID = d.FID_OW_PROPERTY " +
                    "union all select 1 from LM_OW_PROPERTY p, LM_OW_MINE m where p.FID = m.FID_OW_PROPERTY)";
                lastObjects = Convert.ToInt64(cmd.ExecuteScalar());
            }
            #endregion

            string partCode;
            // For example, 3 selected properties against a total of 10 gives "teil", while 10 of
            // 10 gives "alle".
            if (properties.Count() < lastObjects)
            {
                partCode = "teil";
            }
            else
            {
                partCode = "alle";
            }

            string identcd = identnd[0];                            // Nummernbereich (IdentND)
            string processcd = "GSBA";                              // fortlaufende ID für die Transaktion (hard kodiert)

            // For example, this gives a name of the form <identnd>_teil_GSBA_<yyyyMMddHHmmss>.xml.
            string name = String.Format("{0}_{1}_{2}_{3}.xml", identcd, partCode, processcd, date);

            return name;
        }

        public override string GetPendingJobExpFilename(JobInfo job, out String mapFilename)
        {
            // A null job sets the map filename to null as well, so both outputs are defined.
            if (job == null)
            {
                mapFilename = null;
                return null;
            }
            string date = DateTime.Now.ToString("yyyyMMddHHmmss");  // 4 Stellen Jahr, 2 Stellen Monat, 2 Stellen Tag, 2 Stellen Stunde, 2 Stellen Minute, 2 Stellen Sekunde

            // Compares references; the given job becomes the selected job and stays selected.
            if (job != connection.Jobs.Selected)
            {
                connection.Jobs.SetSelectedJob(job);
            }

            string identcd;
            string jobname;
            using (Command cmd = new Command("", this.connection))
            {
                cmd.CommandText = "select substr(c.VALUE,0,2)||d.NUMBERND identnd, p.IDENTIFICATION jobname " +
                    "from LM_AD_MUTPERIMETER p, LM_ND_NUMBER_DOMAIN d, LM_ND_CANTON_TBD c " +
                    "where p.ID_JOB = :id and p.FID_IDENTND = d.FID(+) and d.ID_CANTON = c.ID(+)";
                // The job ID is bound as a parameter rather than concatenated into the SQL.
                cmd.Parameters.Add(new DataParameter("id", DbDataType.Long, job.ID, ParameterDirection.Input));
                using (DataReader reader = cmd.ExecuteReader())
                {
                    // Only the first returned row is used.
                    reader.Read();
                    identcd = reader.GetString(0);      // fortlaufende ID für die Geschäftsidentität (Nummernbereich, 2 Stellen Kanton, 1 Stelle FQ (nat. 9, ter. 0, OBE[?]), 3 Stellen Nummernbereich
                    jobname = reader.GetString(1);      // fortlaufende ID für das Geschäft (Geschäftsnummer, kantonal zu vergeben, muss pro Kanton eindeutig sein)
                }
            }
            // A perimeter without a number domain cannot be named, so the export stops with the
            // job ID in the message.
            if (String.IsNullOrEmpty(identcd))
            {
                throw new ApplicationException(String.Format(Resources.MutationHasNoIdentND, job.ID.ToString()));
            }
            string processcd = "AVMUT";  //fortlaufende ID für die Transaktion (hard kodiert)
            string name = String.Format("{0}_{1}_{2}_{3}", identcd, jobname, processcd, date);
            // The PDF and XML names share one stem and therefore the same timestamp.
            mapFilename = String.Format("{0}{1}", name, ".pdf");
            return String.Format("{0}{1}", name, ".xml");
        }

        public override string GetDelJobExpFilename(DeletedJob delJob)
        {
            if (delJob == null)
                return null;
     
			string date = DateTime.Now.ToString("yyyyMMddHHmmss");  // All parts of filename should be seperated with '_'
            // Takes IdentND and Name directly from the deleted job, with no query and no change of
            // the selected job.
            return String.Format("{0}_{1}_annullation_{2}.xml", delJob.IdentND, delJob.Name, date);
        }
    }
}
