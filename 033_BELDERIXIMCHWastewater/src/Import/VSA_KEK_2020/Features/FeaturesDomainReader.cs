/*
 * Translates text values from the import into domain entry IDs. Each domain named in FDomain is
 * read once from the connection into a map from entry Commentary to entry ID. The map is kept in a
 * static cache that all instances share and that is never cleared. GetDomainValue logs an error
 * and returns null when a value has no matching commentary. CheckObjectClass reports missing
 * domains, because GetDomainValues indexes connection.Domains by the enum name without a check of
 * its own.
 */
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.CH.Wastewater.Properties;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Features
{
    // Domains lesen
    internal class FeaturesDomainReader : IFeaturesIO
    {
        /// <summary>
        /// Each member's name must equal a domain name in the database, since ToString() of the
        /// member is the lookup key.
        /// </summary>
        internal enum FDomain
        {
            WW_MA_TYPE_TBD,
            WW_MA_STATE_TBD,
            WW_MA_IN_SURV_TYPE_TBD,
            WW_MA_IN_WEATER_TYPE_TBD,
            WW_MA_IN_SINGLE_CODE_TBD,
            WW_MA_IN_DA_CONN_POS_TBD,
            WW_MA_IN_DA_MAN_CODE_TBD,
            WW_MA_IN_DA_MAN_AREA_TBD,
            WW_MA_IN_DA_SEC_CODE_TBD,
            WW_MA_IN_DD_TYPE_TBD,
            WW_MA_IN_DF_TYPE_TBD,
            WW_MA_IN_DF_CLASS_TBD
        }
        internal string FeatureClassName { get; private set; }
        // Domain und Domain-Werte
        private static Dictionary<FeaturesDomainReader.FDomain, Dictionary<string, long>> allDomains = new Dictionary<FeaturesDomainReader.FDomain, Dictionary<string, long>>();

        internal long? GetDomainValue(FeaturesDomainReader.FDomain domain, string value, TBConnection connection, ILogger logger)
        {
            // The first request for a domain loads it. Later requests reuse the cached map even
            // when a different connection is passed in.
            if (!allDomains.ContainsKey(domain))
            {
                allDomains.Add(domain, GetDomainValues(domain, connection, logger));
            }

            // Matching uses the default string comparer, so it is exact and case-sensitive on
            // Commentary.
            if (!allDomains[domain].ContainsKey(value))
            {
                logger.WriteError(string.Format(Resources.VSAKEKImport_LogDomainValueMissing, domain.ToString(), value));
                return null;
            }
            return allDomains[domain][value];
        }

        private Dictionary<string, long> GetDomainValues(FeaturesDomainReader.FDomain domain, TBConnection connection, ILogger logger)
        {
            Dictionary<string, long> values = new Dictionary<string, long>();
            // Entries with an empty commentary are skipped with a warning. For a repeated
            // commentary the first entry's ID is kept and each later one is skipped with a
            // warning.
            foreach (DomainEntry entry in connection.Domains[domain.ToString()].Entries)
            {
                if (string.IsNullOrEmpty(entry.Commentary))
                {
                    logger.WriteWarning(string.Format(Resources.VSAKEKImport_LogDomainCommentaryNULL, domain.ToString(), entry.ID));
                }
                else if (values.ContainsKey(entry.Commentary))
                {
                    logger.WriteWarning(string.Format(Resources.VSAKEKImport_LogDomainCommentaryDublicated, domain.ToString(), entry.Commentary));
                }
                else
                {
                    values.Add(entry.Commentary, entry.ID);
                }
            }
            return values;
        }

        /// <summary>
        /// Checks every FDomain member and logs each missing domain, so one run lists all of them.
        /// </summary>
        public bool CheckObjectClass(TBConnection connection, ILogger logger)
        {
            Array values = Enum.GetValues(typeof(FeaturesDomainReader.FDomain));
            bool allDomainsExists = true;
            foreach (var domain in values)
            {
                if (!connection.Domains.Contains(domain.ToString()))
                {
                    logger.WriteError(string.Format(Resources.VSAKEKImport_LogDomainMissing, domain));
                    allDomainsExists = false;
                }
            }
            return allDomainsExists;
        }
    }
}
