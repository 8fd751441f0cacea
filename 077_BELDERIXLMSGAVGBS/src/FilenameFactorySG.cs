/*
 * Builds the canton SG export file names on top of FilenameFactory for three cases: a property
 * selection, a pending job with its PDF map, and a deleted job. For a property selection, two
 * queries on the shared connection set the name. One finds the single municipality number (FOSNR)
 * behind the selected properties, and the other gives a property total that chooses "Teil" or
 * "Alle". A pending job's name uses an identifier and a job name read for that job, while a
 * deleted job's name comes straight from the DeletedJob. The first two paths may change the
 * connection's selected job and leave it changed, and every name ends with today's local date as
 * yyyyMMdd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.Jobs3;
using System.Data;
using BELDERIX.IM.CH.AVGBS.Implementations;
using BELDERIX.IM.CH.AVGBS.DataModel;

namespace BELDERIX.LM.SG.AVGBS
{
    using BELDERIX.IM.CH.AVGBS;
    using BELDERIX.IM.CH.AVGBS.Implementations.CH;

    /// <summary>
    /// Registers this factory under the canton prefix, which is also the first part of a property
    /// export's file name.
    /// </summary>
    [Implementation(cantonPrefix)]
    public class FilenameFactorySG : FilenameFactory
    {
        internal const string cantonPrefix = "SG";

        public FilenameFactorySG(TBConnection connection)
            : base(connection)
        {

        }

        /// <summary>
        /// Reports the export file name as not modifiable to callers of the base class.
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

        /// <summary>
        /// Returns null for an empty selection; otherwise it throws when the properties span
        /// several municipalities or none.
        /// </summary>
        public override string GetPropertiesExportFilename(PropertyInfoList properties)
        {
            if (properties.Count() == 0)
            {
                return null;
            }
            else
            {
                List<string> foNumbers = new List<string>();
                long propertiesCount = 0;

                //Generiere Filename
                string exportType;
                // Local date, for example 20240105, is appended to the name.
                string datetimeString = DateTime.Now.ToString("yyyyMMdd");
                // Makes the connection select connection.Jobs[1] when the selected job's ID is not
                // 1, and does not switch back afterwards.
                if (connection.Jobs.Selected.ID != 1)
                {
                    connection.Jobs.SetSelectedJob(connection.Jobs[1]);
                }

                using (Command command = new Command("", connection))
                {
                    // Finds the distinct municipalities whose surface contains a selected
                    // property's real estate geometry (sdo_relate inside), going surface to
                    // centroid to municipal boundary to municipality. BuildWhereClause limits p to
                    // the selected property keys.
                    command.CommandText = @"select distinct mun.FID, 
                                                 mun.FOSNR                                                
                                           from        LM_AD_MUNICIPALITY mun,
                                                       (select mb.FID_AD_MUNICIPALITY as munFID
                                                          from LM_OW_PROPERTY p,
                                                              LM_OW_REAL_ESTATE re,
                                                              LM_MUNICIPALITY_TSUR tsur,
                                                              LM_AD_MUNICIP_BOUNDARY mb,
                                                              LM_MUNICIPALITY_TCEN tcen
                                                         where  sdo_relate(re.GEOM, tsur.GEOM, 'mask= inside') = 'TRUE'
                                                            and tsur.FID = tcen.FID_TSUR
                                                            and tcen.FID_TSUR = tsur.FID
                                                            and tcen.FID_CENTROID = mb.FID 
                                                            and p.FID = re.FID_OW_PROPERTY
                                                            and (" + AVGBS.BuildWhereClause(properties.Keys.ToArray(), "p") + ")) muninfo" +
                                                 " where mun.FID = muninfo.munFID";

                    using (DataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            long munId = reader.GetInt64(0);
                            foNumbers.Add(Convert.ToString(reader.GetInt64(1)));
                        }
                    }

                    // Two or more FOSNRs cannot share one file name, so the export stops and lists
                    // them.
                    if (foNumbers.Count > 1)
                    {
                        throw new ApplicationException(string.Format(Properties.Resources.PropertiesFromDifferentFOSNRs, string.Join(", ", foNumbers.ToArray())));
                    }

                    // Counts joined rows of properties with real estate, DPR or mine records
                    // across the whole table, not only the selection. union all keeps duplicates,
                    // so a property with several such records counts more than once.
                    command.CommandText = @"select count(*) from (select 1 from LM_OW_PROPERTY p, LM_OW_REAL_ESTATE re where p.FID = re.FID_OW_PROPERTY union all
                                                                  select 1 from LM_OW_PROPERTY p, LM_OW_DPR d where p.FID = d.FID_OW_PROPERTY union all
                                                                  select 1 from LM_OW_PROPERTY p, LM_OW_MINE m where p.FID = m.FID_OW_PROPERTY)";

                    propertiesCount = Convert.ToInt64(command.ExecuteScalar());
                }

                // A selection smaller than that total is a partial export ("Teil"), otherwise a
                // full one ("Alle").
                if (properties.Count() < propertiesCount)
                {
                    exportType = "Teil";
                }
                else
                {
                    exportType = "Alle";
                }

                // foNumbers[0] needs the query to have returned one municipality; with none,
                // the export stops with an error. Example: SG + 3203 + Teil + 20240105 gives
                // "SG3203_Teil_20240105.xml".
                if (foNumbers.Count == 0)
                {
                    throw new ApplicationException("No municipality (FOSNR) found for the selected properties.");
                }
                return string.Format("{0}{1}_{2}_{3}.xml", cantonPrefix, foNumbers[0], exportType, datetimeString);
            }
        }

        /// <summary>
        /// A null job gives null for both the XML name and the out PDF map name.
        /// </summary>
        public override string GetPendingJobExpFilename(Job job, out string mapFilename)
        {
            if (job == null)
            {
                mapFilename = null;
                return null;
            }

            string datetimeString = DateTime.Now.ToString(@"yyyyMMdd");

            // Selects the given job on the connection before querying, and it stays selected
            // afterwards.
            if (job != connection.Jobs.Selected)
            {
                connection.Jobs.SetSelectedJob(job);
            }

            using (Command command = new Command("", connection))
            {
                // Only the first row is read. identnd joins the first two characters of the canton
                // value with the domain number. The outer joins keep the job's perimeter row when
                // it has no number domain or canton.
                command.CommandText = "select substr(c.VALUE,0,2)||d.NUMBERND identnd, p.IDENTIFICATION jobname from LM_AD_MUTPERIMETER p, LM_ND_NUMBER_DOMAIN d, LM_ND_CANTON_TBD c where p.ID_JOB = :id and p.FID_IDENTND = d.FID(+) and d.ID_CANTON = c.ID(+)";

                command.Parameters.Add(new DataParameter("id", DbDataType.Int64, job.ID, ParameterDirection.Input));

                string identnd;
                string jobName;

                using (DataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    identnd = reader.GetString(0);
                    jobName = reader.GetString(1);
                }

                // With no identifier the names cannot be formed, so the job ID is reported in the
                // error.
                if (string.IsNullOrEmpty(identnd))
                {
                    throw new ApplicationException(string.Format(Properties.Resources.MutationHasNoIdentND, job.ID.ToString()));
                }
                else
                {
                    // The map and XML names share one stem, for example "SG1234_M567_<date>.pdf"
                    // and "SG1234_M567_<date>.xml".
                    mapFilename = string.Format("{0}_{1}_{2}.pdf", identnd, jobName, datetimeString);
                    return string.Format("{0}_{1}_{2}.xml", identnd, jobName, datetimeString);
                }
            }
        }

        /// <summary>
        /// No database access here: IdentND and Name come from the DeletedJob, giving for example
        /// "SG1234_Annullation_M567_&lt;date&gt;.xml".
        /// </summary>
        public override string GetDelJobExpFilename(DeletedJob delJob)
        {
            if (delJob == null)
            {
                return null;
            }
            else
            {
                string datetimeString = DateTime.Now.ToString(@"yyyyMMdd");

                return string.Format("{0}_Annullation_{1}_{2}.xml", delJob.IdentND, delJob.Name, datetimeString);
            }
        }
    }
}
