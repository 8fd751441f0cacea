using Microsoft.Win32;
namespace BELDERIX.IM.CH.Gas.Functions
{
    // In dieser Klasse werden Funktionen definiert, die dazu dienen die notwendigen Datenmodellinformation aus der Registry zu holen.
    class DataModelRegHelper
    {
        #region ***** field *****
        private bool isInit;                                                    // merkt sich, ob die Registryinformationen gefunden wurden
        internal bool IsInit
        {
            get { return isInit; }
        }
        private string regPath = "";                                            // merkt sich das Root-Verzeichnis der Templates
        #endregion

        #region ***** constructor *****
        internal DataModelRegHelper()
        {
            // Any failure here, including a missing key or value where OpenSubKey or GetValue
            // returns null, lands in the catch and leaves IsInit false instead of throwing out of
            // the constructor.
            try
            {
                // holt sich aus der entsprechenden Registry-Information den Pfad zu den Templates.
                string moduleTemplateLocation = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\BELDERIX\BELDERIX Gas\R2020").GetValue("Template").ToString();

                // An empty registry value counts as missing; the throw just reuses the catch path
                // so the object is never half-initialised.
                if (!string.IsNullOrEmpty(moduleTemplateLocation))
                {
                    regPath = moduleTemplateLocation;
                    isInit = true;
                }
                else { throw new System.ArgumentNullException(); }
            }
            catch
            {
                isInit = false;
            }

        }
        #endregion

        #region ***** Methods *****
        /// <summary>
        /// gibt das Basisverzeichnis für die Reports zurück.
        /// </summary>
        /// <returns></returns>
        internal string GetReportPath()
        {
            string retour;

            // When IsInit is false regPath is still empty, so the result starts with a backslash,
            // for example "\Reports\", and is not usable; callers should check IsInit first.
            retour = regPath + @"\" + BELDERIX.IM.CH.Gas.Properties.Resources.Gas_Template_Dir_Reports + @"\";            // Basisverzeichnis wird aus der Registry ermittelt

            return retour;
        }

        /// <summary>
        /// gibt das Basisverzeichnis für die Formulare zurück.
        /// </summary>
        /// <returns></returns>
        internal string GetFormsPath()
        {
            string retour;

            // Same pattern as the report path: root, backslash, folder name from resources,
            // trailing backslash.
            retour = regPath + @"\" + BELDERIX.IM.CH.Gas.Properties.Resources.Gas_Template_Dir_Forms + @"\";

            return retour;
        }

        /// <summary>
        /// gibt das Basisverzeichnis für denExplorer-Manager zurück.
        /// </summary>
        /// <returns></returns>
        internal string GetExplorerManagerPath()
        {
            string retour;

            // The trailing backslash lets callers append a file name directly.
            retour = regPath + @"\" + BELDERIX.IM.CH.Gas.Properties.Resources.Gas_Template_Dir_ExplorerManager + @"\";

            return retour;
        }

        /// <summary>
        /// gibt das Basisverzeichnis für die DataChecks zurück.
        /// </summary>
        /// <returns></returns>
        internal string GetDataChecksPath()
        {
            string retour;

            // Also yields a rooted-at-backslash path when the registry lookup failed.
            retour = regPath + @"\" + BELDERIX.IM.CH.Gas.Properties.Resources.Gas_Template_Dir_DataChecks + @"\";

            return retour;
        }
        #endregion
    }
}
