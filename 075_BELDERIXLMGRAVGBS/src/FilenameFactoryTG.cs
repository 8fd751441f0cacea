/*
 * Builds export filenames for three cases: a property-description export, a pending-job export
 * with a matching PDF map name, and a deleted-job export. Each name ends in the local time of the
 * call, formatted yyyyMMddHHmmss. The property name needs the database to show that every given
 * property lies in exactly one municipality. The pending-job name reads its prefix and job name
 * from the job's perimeter record. Both database-backed methods may change the connection's
 * selected job and do not switch it back, so later queries on the same connection run against that
 * job.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using BELDERIX.IM.CH.AVGBS;
using BELDERIX.IM.CH.AVGBS.Serialization;
using BELDERIX.IM.CH.AVGBS.DataModel;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using BELDERIX.IM.CH.AVGBS.Implementations;

namespace BELDERIX.LM.GR.AVGBS
{
    /// <summary>
    /// Overrides the base filename factory with fixed naming patterns, and both modifiability
    /// properties report false.
    /// </summary>
    [Implementation("GR")]
    public class FilenameFactoryTG : BELDERIX.IM.CH.AVGBS.Implementations.CH.FilenameFactory
    {
        #region Fields

        internal const string cantonPrefix = "GR";

        #endregion

        #region Constructors

        public FilenameFactoryTG(TBConnection connection) : base(connection) { }

        #endregion

        #region Properties

        public override bool IsFilenameModifiable { get { return false; } }

        public override bool IsMapFilenameModifiable { get { return false; } }

        #endregion

        #region Methods

        /// <summary>
        /// Returns null for an empty selection; otherwise the result is
        /// "&lt;FOSNR&gt;_Grundstuecksbeschrieb_&lt;Teil|Alle&gt;_&lt;timestamp&gt;.xml", for
        /// example "1234_Grundstuecksbeschrieb_Teil_&lt;yyyyMMddHHmmss&gt;.xml".
        /// </summary>
        public override string GetPropertiesExportFilename(PropertyInfoList properties)
        {
            if (properties.Count() == 0)
            {
                return null;
            }

            List<string> l_fosnrs = new List<string>();
            long numTopoProperties = 0;

            // The timestamp is taken before any query runs, so the name reflects the start of the
            // call.
            String l_timeString = DateTime.Now.ToString("yyyyMMddHHmmss");

            // The switch to job 1 stays in effect after this method returns.
            if (connection.Jobs.Selected.ID != 1)
            {
                // Im ORCL-Modus mit current job != 1 (job = 1 ist immer a quo) lassen sich keine EGRIDs abfragen
                // --> deshalb a quo selektieren 
                connection.Jobs.SetSelectedJob(connection.Jobs[1]);
            }
            // Only properties joined to a real-estate row whose geometry lies inside a
            // municipality surface yield a municipality, and the key filter uses the alias "p".
            using (Command l_command = new Command("", connection))
            {
                // Es muessen alle FOSNRs gefunden werden zu welchen die exportierten Grundstuecke gehoeren!
                l_command.CommandText = "select distinct mun.FID, mun.FOSNR from LM_AD_MUNICIPALITY mun, (" +
                    "select mb.FID_AD_MUNICIPALITY as munFID from LM_OW_PROPERTY p, LM_OW_REAL_ESTATE re, LM_MUNICIPALITY_TSUR tsur, LM_AD_MUNICIP_BOUNDARY mb, LM_MUNICIPALITY_TCEN tcen " +
                    "where sdo_relate(re.GEOM, tsur.GEOM, 'mask= inside') = 'TRUE'" +
                    "and tsur.FID = tcen.FID_TSUR and tcen.FID_TSUR = tsur.FID and tcen.FID_CENTROID = mb.FID and p.FID = re.FID_OW_PROPERTY and (" + BELDERIX.IM.CH.AVGBS.AVGBS.BuildWhereClause(properties.Keys.ToArray(), "p") + ")) " +
                    "muninfo where mun.FID = muninfo.munFID";
                using (DataReader l_reader = l_command.ExecuteReader())
                {
                    while (l_reader.Read())
                    {
                        l_reader.GetInt64(0).ToString();
                        // Only the second column, the FOSNR, is kept as a string; distinct rows
                        // mean one municipality adds one entry.
                        l_fosnrs.Add(Convert.ToString(l_reader.GetInt64(1)));
                    }
                }

                // Zero rows leave the list empty, which is reported as an error because the name
                // needs a FOSNR.
                if (l_fosnrs.Count == 0)
                {
                    throw new ApplicationException("No municipality FOSNR could be determined for the exported properties.");
                }

                // Several municipalities are reported together in the message, e.g. "1234, 5678".
                if (l_fosnrs.Count > 1)
                {
                    throw new ApplicationException(String.Format(Properties.Resources.PropertiesFromDifferentFOSNRs, String.Join(", ", l_fosnrs.ToArray())));
                }

                // Counts property links to real estates, DPRs and mines over the whole tables
                // rather than the selection, and union all keeps every link, so a property with
                // two links counts twice.
                l_command.CommandText = "select count(*) from (" +
                    "select 1 " +
                    "from LM_OW_PROPERTY p, LM_OW_REAL_ESTATE re " +
                    "where p.FID = re.FID_OW_PROPERTY " +
                    "union all " +
                    "select 1 " +
                    "from LM_OW_PROPERTY p, LM_OW_DPR d " +
                    "where p.FID = d.FID_OW_PROPERTY " +
                    "union all " +
                    "select 1 " +
                    "from LM_OW_PROPERTY p, LM_OW_MINE m " +
                    "where p.FID = m.FID_OW_PROPERTY)";
                numTopoProperties = Convert.ToInt64(l_command.ExecuteScalar());
            }

            string l_status;

            // With 3 selected properties and a count of 120 the status is "Teil"; a selection at
            // least as large as the count gives "Alle".
            if (properties.Count() < numTopoProperties)
            {
                l_status = "Teil";
            }
            else
            {
                l_status = "Alle";
            }

            return $"{l_fosnrs[0]}_Grundstuecksbeschrieb_{l_status}_{l_timeString}.xml";
        }

        /// <summary>
        /// Returns null for both names when the job is null; otherwise the XML name and the PDF map
        /// name share the stem "&lt;identnd&gt;_Mutation_&lt;jobname&gt;_&lt;timestamp&gt;".
        /// </summary>
        public override String GetPendingJobExpFilename(Autodesk.Map.IM.Data.Jobs3.Job job, out string mapFilename)
        {
            if (job == null)
            {
                mapFilename = null;
                return null;
            }

            String l_timeString = DateTime.Now.ToString("yyyyMMddHHmmss");

            // Selecting the job first makes the perimeter query run in that job, and the selection
            // is left in place afterwards.
            if (job != connection.Jobs.Selected)
            {
                connection.Jobs.SetSelectedJob(job);
            }

            String l_identnd, l_jobname;
            using (Command l_command = new Command("", connection))
            {
                // Outer joins keep the perimeter row even without a number domain or canton, in
                // which case identnd comes back empty and the check below raises an error.
                l_command.CommandText = "select d.NUMBERND identnd, p.IDENTIFICATION jobname from LM_AD_MUTPERIMETER p, LM_ND_NUMBER_DOMAIN d, LM_ND_CANTON_TBD c where p.ID_JOB = :id and p.FID_IDENTND = d.FID(+) and d.ID_CANTON = c.ID(+)";
                l_command.Parameters.Add(new DataParameter("id", DbDataType.Int64, job.ID, System.Data.ParameterDirection.Input));

                using (DataReader l_reader = l_command.ExecuteReader())
                {
                    // Only the first returned row is used.
                    l_reader.Read();
                    l_identnd = l_reader.GetString(0);
                    l_jobname = l_reader.GetString(1);
                }
            }

            if (String.IsNullOrEmpty(l_identnd))
                throw new ApplicationException(String.Format(Properties.Resources.MutationHasNoIdentND, job.ID.ToString()));

            mapFilename = $"{l_identnd}_Mutation_{l_jobname}_{l_timeString}.pdf";

            return $"{l_identnd}_Mutation_{l_jobname}_{l_timeString}.xml";
        }

        /// <summary>
        /// Needs no database access, because the deleted job carries its own IdentND and Name; a
        /// null job gives null.
        /// </summary>
        public override string GetDelJobExpFilename(DeletedJob delJob)
        {
            if (delJob == null)
            {
                return null;
            }

            String l_timeString = DateTime.Now.ToString("yyyyMMddHHmmss");

            return $"{delJob.IdentND}_Annullation_{delJob.Name}_{l_timeString}.xml";
        }

        #endregion

    }
}
