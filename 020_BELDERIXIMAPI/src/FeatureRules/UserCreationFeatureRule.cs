/*
 * Before features are inserted, writes the current Windows user name into the attribute named by
 * the first rule parameter. Both constructors fetch the UserSavingSettings instance shared by
 * every caller with the same settings theme. The rule loads those settings from the connection's
 * document on its first call and does nothing unless UserCreationAutoSetEnabled is true, which is
 * read with a default of false.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.Properties;
using log4net;
using System;

namespace BELDERIX.IM.API.FeatureRules
{
    public class UserCreationFeatureRule : FeatureRulePlugIn
    {
        /// <summary>
        /// Log4net logger.
        /// </summary>
        private readonly ILog logger;

        private UserSavingSettings userSavingSettings;

        protected virtual string SettingsTheme { get; }

        public UserCreationFeatureRule()
        {
            this.logger = LogManager.GetLogger(this.GetType());
            this.SettingsTheme = Resources.genSettingsThema;
            // Shared per theme, so loaded state set by one rule is seen by every other rule using
            // that theme.
            this.userSavingSettings = UserSavingSettings.GetInstance(this.SettingsTheme);
        }

        public UserCreationFeatureRule(string settingsTheme)
        {
            this.logger = LogManager.GetLogger(this.GetType());
            this.SettingsTheme = settingsTheme;
            this.userSavingSettings = UserSavingSettings.GetInstance(this.SettingsTheme);
        }

        [BeforeInsertUpdateFeatureRuleDef(75, "GB_Insert_UserCreation_BI", "FRDescriptionUserCreationBI", RuleTriggerEvent.Insert, "24.00.01")]
        [RuleParameter(1, "Attribut name", DefaultValue = "USER_CREATION")]
        public void GB_Insert_UserCreation_BI(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            if (parameters == null || parameters.Length == 0)
            {
                return;
            }

            // Loaded once per theme, since HasLoadedSettings is never reset, so later documents
            // reuse the first values read.
            if (!this.userSavingSettings.HasLoadedSettings)
            {
                this.userSavingSettings.LoadSetting(this.Connection.GetDocument());
            }

            if (!this.userSavingSettings.UserCreationAutoSetEnabled)
            {
                return;
            }

            foreach (FeatureCancelEventArgs args in eventArgs)
            {
                Feature ftr = args.Feature;

                // A missing attribute only logs a warning, so the insert still goes ahead without
                // a user name.
                if (ftr.Attributes.Contains(parameters[0]))
                {
                    ftr.Attributes[parameters[0]].Value = Environment.UserName;
                }
                else
                {
                    logger.WarnFormat("{0} field missing [{1}.{2}]", parameters[0], this.Connection.DocumentName, ftr.FeatureClass.Name);
                }
            }
        }
    }
}
