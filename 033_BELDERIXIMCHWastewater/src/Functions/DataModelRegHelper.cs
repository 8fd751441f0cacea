/*
 * Reads a template root folder from a machine-wide registry value once, at construction, and
 * builds subfolder paths from it. Any failure leaves IsInit false and the root empty. The Get*Path
 * methods do not check IsInit, so callers should test it first.
 */
using Autodesk.Map.IM.Logging;
using Microsoft.Win32;
using System;

namespace BELDERIX.IM.CH.Wastewater.Functions
{
    internal class DataModelRegHelper
    {
        private bool isInit;
        private string regPath = "";

        internal bool IsInit
        {
            get => isInit;
            private set => isInit = value;
        }

        internal DataModelRegHelper()
        {
            try
            {
                RegistryKey subKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\BELDERIX\\BELDERIX Wastewater\\R2020");

                if (subKey != null)
                {
                    // If the value is absent, GetValue returns null and ToString throws; the catch
                    // below turns that into IsInit false.
                    string regValue = subKey.GetValue("Template").ToString();

                    if (!string.IsNullOrEmpty(regValue))
                    {
                        regPath = regValue;
                        IsInit = true;
                    }
                    else throw new ArgumentNullException();
                }
                else throw new NullReferenceException();
            }
            catch
            {
                // This catch handles every exception, including the two thrown on purpose above.
                IsInit = false;
            }
        }

        internal string GetReportPath()
        {
            // Each path is the root, a backslash, a resource folder name and a trailing backslash;
            // root "X" with folder "Y" gives "X\Y\". With no root the result begins with a
            // backslash.
            return regPath + @"\" + Properties.Resources.WW_Template_Dir_Reports + @"\";
        }

        internal string GetFormsPath()
        {
            return regPath + @"\" + Properties.Resources.WW_Template_Dir_Forms + @"\";
        }

        internal string GetExplorerManagerPath()
        {
            return regPath + @"\" + Properties.Resources.WW_Template_Dir_ExplorerManager + @"\";
        }

        internal string GetDataChecksPath()
        {
            return regPath + @"\" + Properties.Resources.WW_Template_Dir_DataChecks + @"\";
        }
    }
}
