/*
 * Before features are inserted or updated, writes the current Windows user name into the attribute
 * named by the first rule parameter. Settings come from the UserSavingSettings instance shared per
 * settings theme, loaded from the connection's document on first use. The rule runs only while
 * UserModificationAutoSetEnabled is true. That setting starts as true and is read with a default
 * of true, so the rule is on unless it is switched off in the settings.
 */
using System;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.Properties;
using log4net;

namespace BELDERIX.IM.API.FeatureRules
{
    public class UserModificationFeatureRule : FeatureRulePlugIn
    {
        /// <summary>
        /// Log4net logger.
        /// </summary>
        private readonly ILog logger;

        private UserSavingSettings userSavingSettings;

        protected virtual string SettingsTheme { get; }

        public UserModificationFeatureRule()
        {
            this.logger = LogManager.GetLogger(this.GetType());
            this.SettingsTheme = Resources.genSettingsThema;
            this.userSavingSettings = UserSavingSettings.GetInstance(this.SettingsTheme);
        }

        public UserModificationFeatureRule(string settingsTheme)
        {
            this.logger = LogManager.GetLogger(this.GetType());
            this.SettingsTheme = settingsTheme;
            // Same per-theme instance as the creation rule, so both rules see one set of loaded
            // values when their themes match.
            this.userSavingSettings = UserSavingSettings.GetInstance(this.SettingsTheme);
        }

        [BeforeInsertUpdateFeatureRuleDef(76, "GB_Insert_UserModification_BIBU", "FRDescriptionUserModificationBIBU", RuleTriggerEvent.InsertUpdate, "24.00.01")]
        [RuleParameter(1, "Attribut name", DefaultValue = "USER_MODIFICATION")]
        public void GB_Insert_UserModification_BIBU(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            if (parameters == null || parameters.Length == 0)
            {
                return;
            }

            if (!this.userSavingSettings.HasLoadedSettings)
            {
                // Runs at most once per theme, because HasLoadedSettings stays true afterwards.
                this.userSavingSettings.LoadSetting(this.Connection.GetDocument());
            }

            if (!this.userSavingSettings.UserModificationAutoSetEnabled)
            {
                return;
            }

            foreach (FeatureCancelEventArgs args in eventArgs)
            {
                Feature ftr = args.Feature;

                // A feature without this attribute is logged and left unchanged, and the save is
                // not cancelled.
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
