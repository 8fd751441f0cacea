/*
 * Reads a template root folder from a registry value under the local machine hive, once at
 * construction, and builds subfolder paths from it. Any failure, such as a missing key, a missing
 * value or an empty string, leaves IsInit false and regPath empty.
 */
using System;

namespace BELDERIX.IM.CH.Electric.Functions;

internal class DataModelRegHelper
{
    internal bool IsInit { get { return isInit; } }

    private bool isInit = false;

    private string regPath = "";

    internal DataModelRegHelper()
    {
        try
        {
            var isLocMac = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\BELDERIX\BELDERIX Electric\R2021").GetValue("Template");
            var mcStr = isLocMac.ToString();

            if (!string.IsNullOrEmpty(mcStr))
            {
                regPath = mcStr;
                isInit = true;
            }
            else
            {
                // Sends an empty value to the catch, so it is treated the same way as a missing
                // key.
                throw new ArgumentNullException();
            }
        }
        catch (Exception)
        {
            isInit = false;
        }
    }

    internal string GetReportPath()
    {
        // The result always ends with a backslash; when IsInit is false it also starts with one,
        // because regPath is empty.
        return regPath + @"\" + CH.Electric.Properties.Resources.EL_Template_Dir_Reports + @"\";
    }

    internal string GetFormsPath()
    {
        return regPath + @"\" + CH.Electric.Properties.Resources.EL_Template_Dir_Forms + @"\";
    }

    internal string GetExplorerManagerPath()
    {
        return regPath + @"\" + CH.Electric.Properties.Resources.EL_Template_Dir_ExplorerManager + @"\";
    }

    internal string GetDataChecksPath()
    {
        return regPath + @"\" + CH.Electric.Properties.Resources.EL_Template_Dir_DataChecks + @"\";
    }
}
