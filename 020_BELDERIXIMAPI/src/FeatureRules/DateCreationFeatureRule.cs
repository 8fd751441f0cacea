/*
 * Stamps the current local time into a chosen attribute of each feature being inserted, but only
 * when the settings for its theme enable it. The constructor fetches the shared DateSavingSettings
 * for the theme. On its first trigger the insert rule loads those settings from the document and
 * checks the creation switch, which defaults to off. It then writes DateTime.Now into the
 * attribute named by the first rule parameter and logs a warning for feature classes without that
 * attribute.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;
using Autodesk.Map.IM.Forms;
using log4net;
using System;
using System.Linq;

namespace BELDERIX.IM.API.FeatureRules
{
    /// <summary>
    /// Stellt eine Objektklassenregel da um bein einfügen eins Objektes das Attribut "Date_Creation" mit dem aktuellen
    /// Datum zu füllen
    /// </summary>
    public class DateCreationFeatureRule : FeatureRulePlugIn
    {
        #region fields

        private readonly ILog logger;
        private DateSavingSettings dateSavingSettings;

        protected virtual string SettingsTheme { get; }

        #endregion fields

        public DateCreationFeatureRule()
        {
            logger = LogManager.GetLogger(GetType());
            SettingsTheme = Properties.Resources.genSettingsThema;
            // Rules built with the same theme share one settings object, so loading it once serves
            // all of them.
            dateSavingSettings = DateSavingSettings.GetInstance(SettingsTheme);
        }

        public DateCreationFeatureRule(string settingsTheme)
        {
            logger = LogManager.GetLogger(GetType());
            SettingsTheme = settingsTheme;
            dateSavingSettings = DateSavingSettings.GetInstance(SettingsTheme);
        }

        [BeforeInsertUpdateFeatureRuleDefAttribute(
            77,
            "GB_Insert_DateCreation_BI",
            "FRDescriptionDateCreationBI",
            RuleTriggerEvent.Insert,
            "18.01.01")]
        [RuleParameter(1, "Attribut name", DefaultValue = "DATE_CREATION")]
        public void GB_Insert_DateCreation_BI(
           FeatureCancelEventArgs[] eventArgs,
           params string[] parameters)
        {
            // Without a first parameter there is no attribute name, so nothing is stamped.
            if (parameters == null || parameters.Length == 0)
            {
                return;
            }

            // Settings are read here because the connection's document is needed; later calls
            // reuse the loaded values.
            if (!dateSavingSettings.HasLoadedSettings)
            {
                dateSavingSettings.LoadSetting(Connection.GetDocument());
            }
            if (!dateSavingSettings.DateCreationAutoSetEnabled)
            {
                return;
            }

            foreach (FeatureCancelEventArgs e_Args in eventArgs)
            {
                var feature = e_Args.Feature;
                if (feature.Attributes.Contains(parameters[0]))
                {
                    feature.Attributes[parameters[0]].Value = DateTime.Now;
                }
                else
                {
                    logger.WarnFormat("{0} field missing [{1}.{2}]", parameters[0], Connection.DocumentName, feature.FeatureClass.Name);
                }
            }
        }
    }
}
