/*
 * Reads a template root folder from the local machine registry once, in the constructor, and
 * builds subfolder paths beneath it for reports, forms, explorer manager and data checks. The
 * getters do not check IsInit, so after a failed read they build paths from an empty root.
 */
using Microsoft.Win32;
using System;

namespace BELDERIX.IM.CH.Grounding.Functions
{
    internal class DataModelRegHelper
    {
        private bool isInit;

        internal bool IsInit
        {
            get
            {
                return isInit;
            }
        }

        private string regPath = "";

        internal DataModelRegHelper()
        {
            try
            {
                // A missing key or value makes OpenSubKey or GetValue return null, so this chained
                // call throws and lands in the catch below.
                string _RegPath = Registry.LocalMachine.OpenSubKey("SOFTWARE\\BELDERIX\\BELDERIX Grounding\\R2021").GetValue("Template").ToString();

                if (!string.IsNullOrEmpty(_RegPath))
                {
                    regPath = _RegPath;
                    isInit = true;
                }
                else
                {
                    // An empty value goes to the same catch, so it also counts as not initialized.
                    throw new ArgumentNullException();
                }
            }
            catch
            {
                isInit = false;
            }
        }

        internal string GetReportPath()
        {
            // For example, a root of C:\T gives C:\T\, then the reports folder name, then a
            // trailing backslash.
            return regPath + @"\" + global::BELDERIX.IM.CH.Grounding.Properties.Resources.GD_Template_Dir_Reports + @"\";
        }

        internal string GetFormsPath()
        {
            return regPath + @"\" + global::BELDERIX.IM.CH.Grounding.Properties.Resources.GD_Template_Dir_Forms + @"\";
        }

        internal string GetExplorerManagerPath()
        {
            return regPath + @"\" + global::BELDERIX.IM.CH.Grounding.Properties.Resources.GD_Template_Dir_ExplorerManager + @"\";
        }

        internal string GetDataChecksPath()
        {
            return regPath + @"\" + global::BELDERIX.IM.CH.Grounding.Properties.Resources.GD_Template_Dir_DataChecks + @"\";
        }
    }
}
