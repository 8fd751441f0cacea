/*
 * Builds export file names for property lists, pending jobs and deleted jobs, each ending in a
 * yyyyMMddHHmmss timestamp. Property and pending-job names take their district code from database
 * queries on the shared connection, and those queries first change the connection's selected job.
 * A property name also says Teil or Alle, depending on whether every matching entry of its
 * district was chosen. Job names pass through CleanFileName before they are put into a file name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Data.Provider;
using BELDERIX.IM.CH.AVGBS;
using BELDERIX.IM.CH.AVGBS.DataModel;
using BELDERIX.IM.CH.AVGBS.Implementations;
using BELDERIX.IM.CH.AVGBS.Implementations.CH;
using BELDERIX.LM.ZH.AVGBS.Properties;

namespace BELDERIX.LM.ZH.AVGBS
{
    [Implementation("ZH")]
    public class FilenameFactoryZH : FilenameFactory
    {
        internal const string cantonPrefix = "ZH";

        public FilenameFactoryZH(TBConnection connection) : base(connection)
        { }

        #region FilenameFactory Members

        public override bool IsFilenameModifiable
        {
            get { return false; }
        }

        public override bool IsMapFilenameModifiable
        {
            get { return false; }
        }

        public override string GetPropertiesExportFilename(PropertyInfoList properties)
        {
            // An empty list returns null before any job switch or query.
            if (properties.Count() == 0)
                return null;

            List<string> identNds = new List<string>();
            string allowedIdentNd = null;
            long identNdIdAllowed = 0;
            long identNdIdExcluded = 0;
            long rePropertiesCount = 0;

            // The queries run with job ID 1 selected, and the previous selection is not restored
            // afterwards.
            if (connection.Jobs.Selected.ID != 1)
                connection.Jobs.SetSelectedJob(connection.Jobs[1]);

            using (Command cmd = new Command("", connection))
            {
                // Oracle treats substr start 0 as 1, so the code is the first two characters of
                // the canton value followed by the district number. Distinct leaves one row per
                // district.
                cmd.CommandText = "select distinct p.FID_IDENTND, substr(c.VALUE,0,2)||d.NUMBERND identnd " +
                    "from LM_OW_PROPERTY p, LM_ND_NUMBER_DOMAIN d, LM_ND_CANTON_TBD c " +
                    "where p.FID_IDENTND = d.FID and d.ID_CANTON = c.ID and (" + BELDERIX.IM.CH.AVGBS.AVGBS.BuildWhereClause(properties.Keys.ToArray(), "p") + ")";
                using (DataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // Districts found in the allowed table are skipped; only the others are
                        // collected, and the last one read supplies the id for the count query.
                        // The first allowed district is kept for use when no other one is found.
                        if (!CheckAllowedIdentNds(dr.GetString(1)))
                        {
                            identNdIdExcluded = dr.GetInt64(0);
                            identNds.Add(dr.GetString(1));
                        }
                        else if (allowedIdentNd == null)
                        {
                            allowedIdentNd = dr.GetString(1);
                            identNdIdAllowed = dr.GetInt64(0);
                        }
                    }
                }

                if (identNds.Count == 0 && allowedIdentNd != null)
                {
                    identNdIdExcluded = identNdIdAllowed;
                    identNds.Add(allowedIdentNd);
                }

                // If two non-allowed districts are found, for example, the export is refused and
                // both codes are listed, separated by commas. An allowed district found beside
                // exactly one other district is ignored.
                if (identNds.Count > 1)
                    throw new ApplicationException(string.Format(Resources.PropertiesFromDifferentNBsZH, string.Join(", ", identNds.ToArray())));

                // Counts the district's properties linked to real-estate, DPR or mine rows. Union
                // all keeps duplicates, so a property linked twice counts twice.
                cmd.CommandText =
                    @"select count(*) from (select 1 from LM_OW_PROPERTY p, LM_OW_REAL_ESTATE re where p.FID = re.FID_OW_PROPERTY and p.FID_IDENTND = :identnd union all 
                    select 1 from LM_OW_PROPERTY p, LM_OW_DPR d where p.FID = d.FID_OW_PROPERTY and p.FID_IDENTND = :identnd union all 
                    select 1 from LM_OW_PROPERTY p, LM_OW_MINE m where p.FID = m.FID_OW_PROPERTY and p.FID_IDENTND = :identnd )";
                // The one named parameter fills all three :identnd placeholders.
                cmd.Parameters.Add(new DataParameter("identnd", DbDataType.BigInt, identNdIdExcluded, System.Data.ParameterDirection.Input));
                rePropertiesCount = Convert.ToInt64(cmd.ExecuteScalar());
            }

            string partAll;
            // For example, 3 properties chosen against a count of 5 gives Teil, and 5 of 5 gives
            // Alle.
            if (properties.Count() < rePropertiesCount)
                partAll = "Teil";
            else
                partAll = "Alle";

            return string.Format("{0}_Grundstuecksbeschrieb_{1}_{2}.xml", identNds[0], partAll, DateTime.Now.ToString("yyyyMMddHHmmss"));
        }

        bool CheckAllowedIdentNds(string identnd)
        {
            var auth = new Dictionary<string, string>
            {
                ["ZH9051"] = "9051",
                ["ZH0200009051"] = "9051",
                ["ZH9040"] = "9040",
                ["ZH0200009040"] = "9040"
            };
            // Only the keys are consulted, so the match is exact and case-sensitive.
            return auth.ContainsKey(identnd);
        }

        public override string GetPendingJobExpFilename(Job job, out string mapFilename)
        {
            if (job == null)
            {
                mapFilename = null;
                return null;
            }

            // The timestamp is taken once so that the xml name and the pdf name match.
            string dtNow = DateTime.Now.ToString("yyyyMMddHHmmss");

            if (job != connection.Jobs.Selected)
                connection.Jobs.SetSelectedJob(job);

            string identND;
            string mutationName;
            using (Command cmd = new Command("", connection))
            {
                // The (+) outer joins still return the perimeter row when it has no district, and
                // the empty code is then rejected below.
                cmd.CommandText =
                    "select substr(c.VALUE,0,2)||d.NUMBERND identnd, p.IDENTIFICATION jobname " +
                    "from LM_AD_MUTPERIMETER p, LM_ND_NUMBER_DOMAIN d, LM_ND_CANTON_TBD c " +
                    "where p.ID_JOB = :id and p.FID_IDENTND = d.FID(+) and d.ID_CANTON = c.ID(+)";
                cmd.Parameters.Add(new DataParameter("id", DbDataType.BigInt, job.ID, System.Data.ParameterDirection.Input));
                using (DataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    identND = dr.GetString(0);
                    mutationName = CleanFileName(dr.GetString(1));
                }
            }

            if (String.IsNullOrEmpty(identND))
                throw new ApplicationException(string.Format(Resources.MutationHasNoIdentND, job.ID.ToString()));

            // The map name shares the data name's district, mutation name and timestamp, and
            // differs only in the extension.
            mapFilename = string.Format("{0}_Mutation_{1}_{2}.pdf", identND, mutationName, dtNow);

            return string.Format("{0}_Mutation_{1}_{2}.xml", identND, mutationName, dtNow);
        }

        public override string GetDelJobExpFilename(DeletedJob delJob)
        {
            if (delJob == null)
                return null;
            // The district code is used as stored; only the job name is cleaned.
            return string.Format("{0}_Annullation_{1}_{2}.xml", delJob.IdentND, CleanFileName(delJob.Name), DateTime.Now.ToString("yyyyMMddHHmmss"));
        }

        #endregion

        private string CleanFileName(string fileName)
        {
            try
            {
                // Each invalid character is stripped in turn from the running result. For example,
                // on Windows "A/B" becomes "AB".
                return Path.GetInvalidFileNameChars().Aggregate(fileName, (current, c) => current.Replace(c.ToString(), string.Empty));
            }
            catch
            {
                // Any exception, such as the one a null name raises at Replace, returns the input
                // unchanged.
                return fileName;
            }
        }
    }
}
