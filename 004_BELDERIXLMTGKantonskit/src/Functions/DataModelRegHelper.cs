/*
 * Reads the template root folder from the local machine registry once, when the object is built,
 * and returns the reports, forms, Explorer Manager and data checks folders under it. IsInit shows
 * whether a root was found, but the path getters return a result either way.
 */
using System;
using BELDERIX.LM.TG.Kantonskit.Properties;
using Microsoft.Win32;

namespace BELDERIX.LM.TG.Kantonskit.Functions
{
    internal class DataModelRegHelper
    {
        private string regPath = "";

        internal bool IsInit { get; private set; }

        internal DataModelRegHelper()
        {
            // A missing key or value makes the chained calls throw, and an empty value is turned
            // into an exception, so both cases leave IsInit false and regPath empty.
            try
            {
                var path = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\BELDERIX\BELDERIX Cantonskit TG\R2020").GetValue("Template").ToString();
                if (!String.IsNullOrEmpty(path))
                {
                    this.regPath = path;
                    this.IsInit = true;
                }
                else
                    throw new ArgumentNullException();
            }
            catch
            {
                this.IsInit = false;
            }
        }

        internal string GetReportPath()
        {
            // Each path ends with a backslash, and with an empty root it starts with one.
            return regPath + "\\" + Resources.KK_Template_Dir_Reports + "\\";
        }

        internal string GetFormsPath()
        {
            return regPath + "\\" + Resources.KK_Template_Dir_Forms + "\\";
        }

        internal string GetExplorerManagerPath()
        {
            return regPath + "\\" + Resources.KK_Template_Dir_ExplorerManager + "\\";
        }

        internal string GetDataChecksPath()
        {
            return regPath + "\\" + Resources.KK_Template_Dir_DataChecks + "\\";
        }

    }    
}
