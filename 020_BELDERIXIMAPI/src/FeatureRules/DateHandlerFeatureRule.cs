/*
 * Stamps the current local time into a date attribute of features as they are saved: one rule on
 * insert for a creation date, and one on insert or update for a modification date. Both rules read
 * the target attribute name from their first rule parameter and check a settings object before
 * writing. That settings object is obtained for the settings theme and loaded from the document on
 * first use. Two registration methods find feature classes that carry the default attribute names
 * and attach the matching rule to them.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.FeatureRules;
using Autodesk.Map.IM.Update;
using System;
using System.Linq;
using log4net;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.Forms;

namespace BELDERIX.IM.API.FeatureRules
{
    /// <summary>
    /// Code that uses this class gets a compiler warning pointing to the two separate date rules.
    /// </summary>
    [Obsolete("Use DateCreationFeatureRule and DateModificationFeatureRule instead.")]
    public class DateHandlerFeatureRule : FeatureRulePlugIn
    {
        private readonly ILog logger;
        private readonly DateSavingSettings dateSavingSettings;
      
        /// <summary>
        /// Both constructors set this before fetching the settings, so the theme chooses which
        /// settings instance is used.
        /// </summary>
        protected virtual string SettingsTheme { get; }

        /// <summary>
        /// Falls back to the theme name held in the project resources.
        /// </summary>
        public DateHandlerFeatureRule()
        {
            logger = LogManager.GetLogger(GetType());
            SettingsTheme = Properties.Resources.genSettingsThema;
            dateSavingSettings = DateSavingSettings.GetInstance(SettingsTheme);
        }

        public DateHandlerFeatureRule(string settingsTheme)
        {
            logger = LogManager.GetLogger(GetType());
            SettingsTheme = settingsTheme;
            dateSavingSettings = DateSavingSettings.GetInstance(SettingsTheme);
        }
       

        /// <summary>
        /// This is rule 77 and it fires only on insert; its single parameter is the attribute to
        /// stamp, DATE_CREATION by default.
        /// </summary>
        [BeforeInsertUpdateFeatureRuleDef(77, "GB_Insert_DateCreation_BI", "FRDescriptionDateCreationBI", RuleTriggerEvent.OnInsert, "18.01.01")]
        [RuleParameterAttribute(1, "Attribut name", DefaultValue = "DATE_CREATION")]
        public void GB_Insert_DateCreation_BI(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            // Without a parameter there is no target attribute, so the whole batch is left
            // untouched.
            if (parameters == null || parameters.Length == 0)
            {
                return;
            }

            // Settings load once, on the first event, from the connection's document; later calls
            // reuse them.
            if (!dateSavingSettings.HasLoadedSettings)
            {
                dateSavingSettings.LoadSetting(this.Connection.GetDocument());
            }
            if (!dateSavingSettings.DateCreationAutoSetEnabled)
            {
                return;
            }


            // DateTime.Now is read per feature, so features in one batch can get slightly
            // different timestamps.
            foreach (FeatureCancelEventArgs eventArg in eventArgs)
            {
                Feature feature = eventArg.Feature;
                if (feature.Attributes.Contains(parameters[0]))
                {
                    feature.Attributes[parameters[0]].Value = DateTime.Now;
                }
                else
                {
                    // A missing attribute is only logged; the insert is not cancelled.
                    logger.WarnFormat("{0} field missing [{1}.{2}]", parameters[0], Connection.DocumentName, feature.FeatureClass.Name);
                }
            }
        }

        public void RegisterAllFeatureClassesHavingDateCreationAttribute(DocumentStructure documentStructure)
        {
            // Feature classes whose attribute lookup for DATE_CREATION returns null are left out;
            // the query runs when ToArray is called.
            var featureClassesToActivate =
                from featureClass in Connection.FeatureClasses
                where featureClass.Attributes["DATE_CREATION"] != null
                select featureClass.Name;

            documentStructure.AddFeatureRules(GB_Insert_DateCreation_BI,
                featureClassesToActivate
                    .ToArray(),
                (exception, featureClassName) =>
                {
                    // The error callback logs the class name and exception message, then returns
                    // false.
                    logger?.WarnFormat(
                        $@"AddFeatureRule for featureclass [{featureClassName}] failed. Exception [{
                                exception?.Message
                            }].");
                    return false;

                });
        }



        /// <summary>
        /// This is rule 78 and it fires on both insert and update, so new features also get a
        /// modification date.
        /// </summary>
        [BeforeInsertUpdateFeatureRuleDef(78, "GB_Insert_DateModified_BIU", "FRDescriptionDateModificationBIU", RuleTriggerEvent.OnInsert|RuleTriggerEvent.OnUpdate, "18.01.01")]
        [RuleParameterAttribute(1, "Attribut name", DefaultValue = "DATE_MODIFICATION")]
        public void GB_Insert_DateModified_BIBU(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            if (parameters == null || parameters.Length == 0)
            {
                return;
            }

            // Shares the same lazily loaded settings as the creation rule, so whichever rule runs
            // first does the load.
            if (!dateSavingSettings.HasLoadedSettings)
            {
                dateSavingSettings.LoadSetting(this.Connection.GetDocument());
            }
            // Controlled by its own switch, separate from the creation-date switch.
            if (!dateSavingSettings.DateModificationAutoSetEnabled)
            {
                return;
            }


            foreach (FeatureCancelEventArgs eventArg in eventArgs)
            {
                Feature feature = eventArg.Feature;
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

        public void RegisterAllFeatureClassesHavingDateModificationAttribute(DocumentStructure documentStructure)
        {
            // Uses the hard-coded default name, so a class whose modification field has another
            // name is not registered here.
            var featureClassesToActivate =
                from featureClass in Connection.FeatureClasses
                where featureClass.Attributes["DATE_MODIFICATION"] != null
                select featureClass.Name;

            documentStructure.AddFeatureRules(GB_Insert_DateModified_BIBU,
                featureClassesToActivate
                    .ToArray(),
                (exception, featureClassName) =>
                {
                    logger?.WarnFormat(
                        $@"AddFeatureRule for featureclass [{featureClassName}] failed. Exception [{
                                exception?.Message
                            }].");
                    return false;

                });
        }
    }
}
