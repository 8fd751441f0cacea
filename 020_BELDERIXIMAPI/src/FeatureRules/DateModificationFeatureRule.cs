/*
 * Writes the current local time into a chosen attribute of each feature being inserted or updated,
 * when the settings for its theme allow it. It follows the same steps as the creation rule: the
 * shared DateSavingSettings for the theme is fetched in the constructor and loaded from the
 * document on the first trigger. Its modification switch, which defaults to on, decides whether
 * stamping happens. The attribute name comes from the first rule parameter, and features that lack
 * it are logged and skipped.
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
    /// Stellt eine Objektklassenregel da um bein Verändern eins Objektes das Attribut "Date_Modified" mit dem aktuellen
    /// Datum zu füllen
    /// </summary>
    public class DateModificationFeatureRule : FeatureRulePlugIn
    {
        #region fields

        private readonly ILog logger;
        private DateSavingSettings dateSavingSettings;

        protected virtual string SettingsTheme { get; }

        #endregion fields

        public DateModificationFeatureRule()
        {
            logger = LogManager.GetLogger(GetType());
            SettingsTheme = Properties.Resources.genSettingsThema;
            dateSavingSettings = DateSavingSettings.GetInstance(SettingsTheme);
        }

        public DateModificationFeatureRule(string settingsTheme)
        {
            logger = LogManager.GetLogger(GetType());
            SettingsTheme = settingsTheme;
            dateSavingSettings = DateSavingSettings.GetInstance(SettingsTheme);
        }

        /// <summary>
        /// The trigger combines the Update and Insert flags, so a new feature also gets a
        /// modification date when it is created.
        /// </summary>
        [BeforeInsertUpdateFeatureRuleDefAttribute(
            78,
            "GB_Insert_DateModified_BIBU",
            "FRDescriptionDateModificationBIBU",
            RuleTriggerEvent.Update | RuleTriggerEvent.Insert,
            "18.01.01")]
        [RuleParameter(1, "Attribut name", DefaultValue = "DATE_MODIFICATION")]
        public void GB_Insert_DateModified_BIBU(
            Autodesk.Map.IM.Events.FeatureCancelEventArgs[] eventArgs,
            params string[] parameters)
        {
            if (parameters == null || parameters.Length == 0)
            {
                return;
            }
            if (!dateSavingSettings.HasLoadedSettings)
            {
                dateSavingSettings.LoadSetting(Connection.GetDocument());
            }
            // If the setting is absent from the settings database, the default of true keeps this
            // rule active.
            if (!dateSavingSettings.DateModificationAutoSetEnabled)
            {
                return;
            }

            foreach (FeatureCancelEventArgs e_Args in eventArgs)
            {
                var feature = e_Args.Feature;
                if (feature.Attributes.Contains(parameters[0]))
                {
                    // DateTime.Now is local time and is read separately for each feature, so
                    // features in one batch can differ slightly.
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
