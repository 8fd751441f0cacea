/*
 * Reads a template root folder from a local machine registry value and builds subfolder paths from
 * it using folder names taken from resources. IsInit tells callers whether the read succeeded; the
 * path getters don't check it.
 */
using System;
using Microsoft.Win32;
using BELDERIX.IM.CH.Water.Properties;

namespace BELDERIX.IM.CH.Water.Functions
{
    class DataModelRegHelper
    {
        internal bool IsInit { get { return isInit; } }

        private bool isInit;
        private String regPath = "";

        internal DataModelRegHelper()
        {
            try
            {
                RegistryKey lmKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\BELDERIX\BELDERIX Water\R2020");
                string value = lmKey.GetValue("Template").ToString();

                if (!string.IsNullOrEmpty(value))
                {
                    this.regPath = value;
                    this.isInit = true;
                }
                else
                {
                    throw new ArgumentNullException();
                }
            }
            catch
            {
                // Any exception from opening the key, reading the value or rejecting an empty
                // string ends here, leaving isInit false and regPath empty.
                this.isInit = false;
            }
            
        }

        internal string GetReportPath()
        {
            // The result ends with a backslash, e.g. root C:\T and resource folder R give C:\T\R\;
            // with an empty regPath it starts with a bare backslash.
            return this.regPath + @"\" + Resources.WA_Template_Dir_Reports + @"\";
        }

        internal string GetFormsPath()
        {
            return this.regPath + @"\" + Resources.WA_Template_Dir_Forms + @"\";
        }

        internal string GetExplorerManagerPath()
        {
            return this.regPath + @"\" + Resources.WA_Template_Dir_ExplorerManager + @"\";
        }

        internal string GetDataChecksPath()
        {
            return this.regPath + @"\" + Resources.WA_Template_Dir_DataChecks + @"\";
        }
    }
}
