/*
 * Stores and restores the path of the job map renderer configuration file as a document setting
 * under the AC_JOBMAPRENDERER theme and JMRCONFIGFILE key.
 */
using System.Windows.Forms;
using Autodesk.Map.IM.Forms.UserControls.Utils;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;
using BELDERIX.IM.CH.JobMapRenderer.Properties;
using BELDERIX.IM.CH.DynamicLabels;
using BELDERIX.IM.CH.FdoUtil;
using BELDERIX.IM.CH.AcadUtil;

namespace BELDERIX.IM.CH.JobMapRenderer
{
    [SettingsThemaNameAttribute("AC_JOBMAPRENDERER")]
    class JMR_Settings : SaveRestoreSettings
    {
        const string SETTINGS_THEMA = "AC_JOBMAPRENDERER";
        const string SETTINGS_KEY = "JMRCONFIGFILE";

        /// <summary>
        /// Erzeugt und returner einen JMR_Settings. 
        /// </summary>
        public static JMR_Settings GetInstance(Document document, Dependency dependency)
        {
            return SaveRestoreSettings.GetInstance<JMR_Settings>(document, dependency);
        }

        public override bool LoadSettings(Dependency dependency)
        {
            // Loading fails and leaves SettingsPathName unchanged when the base load fails or no
            // value exists under this theme and key.
            if (base.LoadSettings(dependency) == false || !this.Settings.Exists(SETTINGS_THEMA, SETTINGS_KEY, dependency))
            {   return false;
            }

            // An empty string is the default passed to the read.
            SettingsPathName = (string)this.Settings.ReadString(SETTINGS_THEMA, SETTINGS_KEY, dependency, "");
            return true;
        }

        [SettingsNameAttribute]
        public string SettingsPathName { get; set; }

        public override void Save(Dependency dependency)
        {
            // The current path is written as it stands, even null or empty, without a call to
            // base.Save.
            this.Settings.Write(SETTINGS_THEMA, SETTINGS_KEY, dependency, SettingsPathName);
        }
    }
}
