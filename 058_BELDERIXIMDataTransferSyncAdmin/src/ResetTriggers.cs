/*
 * Checks a Belderix sync database for the three sync feature rules (before insert, before update,
 * before delete) on every feature class, and repairs what is wrong. Analyze walks the connection's
 * feature classes and looks up each rule by the name of its rule definition. It records one Result
 * per missing or inactive rule, holding the error type, the class name and the caption. Fix must
 * run after Analyze because it works only from those Results: it finds the feature class by the
 * stored name and then either adds the rule or activates it.
 */
using System;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.DBMaintenance.Checks;
using Autodesk.Map.IM.Tools.Localization;
using Autodesk.Map.IM.DBMaintenance;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.Data.Transfer.Core.Settings;
using BELDERIX.IM.Data.Transfer.Core.Enums;

using BELDERIX.IM.Data.Transfer.Sync;
using BELDERIX.IM.Data.Transfer.Sync.ObjectRules;
using BELDERIX.IM.Data.Transfer.Sync.Admin.Properties;

namespace BELDERIX.IM.Data.Transfer.Sync.Admin
{
    namespace OneClickMaintenance
    {
        public class ResetTriggers : DatabaseCheck, IFixable
        {
            #region Types
            /// <summary>
            /// Fix casts Result.Issue back to this enum, so every Result the check creates must
            /// carry one of these values; each value is paired with a localized description key.
            /// </summary>
            public enum ErrorType
            {
                [LRKeyDescription("OCMReTr_Error_BeforeInsertMissing")]
                    BeforeInsertMissing,
                [LRKeyDescription("OCMReTr_Error_BeforeUpdateMissing")]
                    BeforeUpdateMissing,
                [LRKeyDescription("OCMReTr_Error_BeforeDeleteMissing")]
                    BeforeDeleteMissing,
                [LRKeyDescription("OCMReTr_Error_BeforeInsertInactive")]
                    BeforeInsertInactive,
                [LRKeyDescription("OCMReTr_Error_BeforeUpdateInactive")]
                    BeforeUpdateInactive,
                [LRKeyDescription("OCMReTr_Error_BeforeDeleteInactive")]
                    BeforeDeleteInactive
            }
            #endregion

            #region Interface Properties
            int? IFixable.FixedIssues { get; set; }

            public sealed override bool IsSupported
            {
                get
                {
                    Assembly activeAssembly = this.GetType().Assembly;
                    // The product name read from this assembly's attributes is turned into a
                    // product title for the license check.
                    String product = (activeAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), true).FirstOrDefault() as AssemblyProductAttribute).Product;
                    String lrTitle = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(product)?.Title;
                    // Because of the short-circuit &&, base.IsSupported is evaluated only when the
                    // license activation returns true.
                    return BELDERIX.IM.API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(activeAssembly, lrTitle, BELDERIX.IM.Data.Transfer.Sync.Admin.Properties.Resources.genModulName, false, false) && base.IsSupported;
                }
            }

            public override String Description
            {
                get
                {
                    return BELDERIX.IM.Data.Transfer.Sync.Admin.Properties.Resources.DatabaseCheck_ResetTriggers_Description;
                }
            }
            public override String Title
            {
                get
                {
                    return BELDERIX.IM.Data.Transfer.Sync.Admin.Properties.Resources.DatabaseCheck_ResetTriggers_Title;
                }
            }
            #endregion

            #region Constructor
            public ResetTriggers()
                : base()
            {
                // These are the two column headings for the two values each Result stores after
                // its issue, in the same order: name, then caption.
                this.ResultsTitle = new[] { BELDERIX.IM.Data.Transfer.Sync.Admin.Properties.Resources.DatabaseCheck_ResetTriggers_FeatureClassName, BELDERIX.IM.Data.Transfer.Sync.Admin.Properties.Resources.DatabaseCheck_ResetTriggers_FeatureClass };
            }
            #endregion

            #region IFixable Members
            public override void Analyze(IStatusDisplay statusDisplay)
            {
                // On any other connection type no Results are added, so Fix finds nothing to
                // repair.
                if (ConnectionTypeSettingsController.GetConnectionType(base.Connection) != IndustryModelType.Belderix_Sync_Database) return;

                foreach (FeatureClass featureClass in base.Connection.FeatureClasses)
                {
                    // FirstOrDefault returns null when no rule of that definition is attached to
                    // the class; if several are attached, only the first is inspected.
                    RuleBase insertRuleBase = featureClass.RuleBases.FirstOrDefault(item => item.RuleDef.Name.Equals(SyncFeatureRules.BeforeInsert));
                    RuleBase updateRuleBase = featureClass.RuleBases.FirstOrDefault(item => item.RuleDef.Name.Equals(SyncFeatureRules.BeforeUpdate));
                    RuleBase deleteRuleBase = featureClass.RuleBases.FirstOrDefault(item => item.RuleDef.Name.Equals(SyncFeatureRules.BeforeDelete));

                    // For each rule at most one of the paired checks reports: CheckIfNull reports
                    // only a null rule and CheckIfInactive skips it. A class with none of the
                    // three rules therefore yields exactly three Results.
                    CheckIfNull(featureClass, insertRuleBase, ErrorType.BeforeInsertMissing);
                    CheckIfInactive(featureClass, insertRuleBase, ErrorType.BeforeInsertInactive);

                    CheckIfNull(featureClass, updateRuleBase, ErrorType.BeforeUpdateMissing);
                    CheckIfInactive(featureClass, updateRuleBase, ErrorType.BeforeUpdateInactive);

                    CheckIfNull(featureClass, deleteRuleBase, ErrorType.BeforeDeleteMissing);
                    CheckIfInactive(featureClass, deleteRuleBase, ErrorType.BeforeDeleteInactive);


                }
                return;
            }

            void IFixable.Fix(IStatusDisplay statusDisplay)
            {
                foreach (Result result in base.Results)
                {
                    // The first value is the feature class name that CheckIfNull and
                    // CheckIfInactive passed to Result; the caption stored second is not used
                    // here.
                    String featureClassName = (result.Values as object[]).FirstOrDefault()?.ToString();
                    FeatureClass featureClass = base.Connection.FeatureClasses[featureClassName];

                    switch ((ErrorType)result.Issue)
                    {
                        case ErrorType.BeforeInsertMissing:
                            // A missing rule is attached from its rule definition, and
                            // AddFeatureRule regenerates the triggers after each addition.
                            this.AddFeatureRule(featureClass, SyncFeatureRules.BeforeInsert);
                            break;
                        case ErrorType.BeforeUpdateMissing:
                            this.AddFeatureRule(featureClass, SyncFeatureRules.BeforeUpdate);
                            break;

                        case ErrorType.BeforeDeleteMissing:
                            this.AddFeatureRule(featureClass, SyncFeatureRules.BeforeDelete);
                            break;

                        case ErrorType.BeforeInsertInactive:
                            // An inactive rule already exists, so it is switched on rather than
                            // added again.
                            this.ActivateFeatureRule(featureClass, SyncFeatureRules.BeforeInsert);
                            break;

                        case ErrorType.BeforeUpdateInactive:
                            this.ActivateFeatureRule(featureClass, SyncFeatureRules.BeforeUpdate);
                            break;

                        case ErrorType.BeforeDeleteInactive:
                            this.ActivateFeatureRule(featureClass, SyncFeatureRules.BeforeDelete);
                            break;
                    }

                    // The status display advances once per Result, whichever case ran.
                    statusDisplay.PerformStep();
                }
            }
            #endregion

            #region Private Members
            private void CheckIfNull(FeatureClass featureClass, RuleBase ruleBase, ErrorType enumValue)
            {
                if (ruleBase == null)
                {
                    base.Results.Add(new Result(enumValue, featureClass.Name, featureClass.Caption));
                    return;
                }
            }

            private void CheckIfInactive(FeatureClass featureClass, RuleBase ruleBase, ErrorType enumValue)
            {
                // A null rule is already reported as missing by CheckIfNull, so returning here
                // keeps the same rule from being reported twice.
                if (ruleBase == null)
                {
                    return;
                }

                if (!ruleBase.Active)
                {
                    base.Results.Add(new Result(enumValue, featureClass.Name, featureClass.Caption));
                    return;
                }
            }

            private RuleDef GetRuleDef(string name)
            {
                // The definition is looked up by exact name through the document's connection; the
                // result is null when no definition matches.
                RuleDef ruleDef = base.Document.Connection.RuleDefs.FirstOrDefault(item => item.Name.Equals(name));
                return ruleDef;
            }

            private void AddFeatureRule(FeatureClass featureClass, string name)
            {
                base.Connection.RuleBases.Add(GetRuleDef(name), true, featureClass);
                // The triggers are refreshed right after each rule is added, so the database
                // reflects it before the next Result is processed.
                base.Connection.RuleBases.UpdateTriggers();
            }

            private void ActivateFeatureRule(FeatureClass featureClass, string name)
            {
                // The rule is looked up again by name at fix time. If it no longer exists, nothing
                // is changed.
                RuleBase ruleBase = featureClass.RuleBases.FirstOrDefault(item => item.RuleDef.Name.Equals(name));
                if (ruleBase != null)
                {
                    ruleBase.Active = true;
                    // Update writes the changed Active flag back; setting the property alone is
                    // not enough to persist it.
                    ruleBase.Update();
                }
                return;
            }
            #endregion
        }
    }
}
