/*
 * Gathers four pieces of general information for the header of an HTML export: today's date, the
 * database server version, the service name from the connection string, and the version of the
 * application's assembly. All values are collected once, in the constructor. A null application
 * leaves IsInit false and every value except the date empty. A failing lookup stores "-" instead
 * of throwing. GetInfosForHTML returns the values as label-value pairs.
 */
using Autodesk.Map.IM.Forms;
using System;
using System.Collections.Generic;

namespace BELDERIX.IM.DORVIVIO.BOXtools.DataExporter
{
    internal sealed class DataExportGeneralInfos
    {
        internal bool IsInit { get; private set; }

        internal string ActualDate { get; private set; } = string.Empty;

        internal string OracleServerVersion { get; private set; } = string.Empty;

        internal string OracleServiceName { get; private set; } = string.Empty;

        internal string MapVersion { get; private set; } = string.Empty;

        internal DataExportGeneralInfos(Application application)
        {
            // The date is formatted as day.month.four-digit year and is set even when application
            // is null.
            ActualDate = DateTime.Now.ToString("dd.MM.yyyy");
            if (application == null)
            {
                IsInit = false;
                return;
            }
            IsInit = true;
            CollectOracleInfos(application);
            CollectMapVersion(application);
        }

        private void CollectOracleInfos(Application application)
        {
            try
            {
                OracleServerVersion = application.Connection.CommonConnection.ServerVersion;
                // HtmlWriterInfoNotFound is passed as the text to use when no service name is
                // found. An exception in either lookup sets both values to "-".
                OracleServiceName = ConnectionStringHelper.GetConnectionServiceName(application.Connection.ConnectionString, Properties.Resources.HtmlWriterInfoNotFound);
            }
            catch
            {
                OracleServerVersion = "-";
                OracleServiceName = "-";
            }
        }

        private void CollectMapVersion(Application application)
        {
            try
            {
                // The version read is that of the assembly defining the application object's
                // runtime type.
                Version vers = application.GetType().Assembly.GetName().Version;
                if (vers != null)
                {
                    MapVersion = vers.ToString();
                }
                else
                {
                    MapVersion = "-";
                }
            }
            catch
            {
                MapVersion = "-";
            }
        }

        /// <summary>
        /// Each entry is a two-string array holding a resource label and its value, in the fixed
        /// order date, server version, service name, map version.
        /// </summary>
        internal List<IEnumerable<string>> GetInfosForHTML()
        {
            var retVal = new List<IEnumerable<string>>();

            retVal.Add(new string[] { Properties.Resources.HtmlExportTableGeneralInfoReportCreationDate, ActualDate });
            retVal.Add(new string[] { Properties.Resources.HtmlExportTableGeneralInfoReportOracleServerVersion, OracleServerVersion });
            retVal.Add(new string[] { Properties.Resources.HtmlExportTableGeneralInfoReportOracleServiceName, OracleServiceName });
            retVal.Add(new string[] { Properties.Resources.HtmlExportTableGeneralInfoReportMapVersion, MapVersion });

            return retVal;
        }

    }
}
