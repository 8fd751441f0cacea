/*
 * Switches off the active rule bases of one or more feature classes and returns, for each rule, a
 * result carrying a callback that switches it on again. Each rule base is set inactive and written
 * through the connection. A failure is caught and recorded in the result instead of thrown, and
 * the same reactivation callback is attached either way. Restoring the rules is left to whoever
 * holds the results and runs those callbacks.
 */
using Autodesk.Map.IM.Data;
using BELDERIX.API.Core.Linq;
using BELDERIX.IM.API.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace BELDERIX.IM.API.FeatureRules
{
    /// <summary>
    /// Stellt Methoden bereit um FeatureRules für eine Objektklasse ein-/auszuschalten
    /// </summary>
    public sealed class FeatureRuleHelper
    {
        #region methods

        /// <summary>
        /// Schaltet die FeatureRules einer Objektklasse aus
        /// </summary>
        public static List<FeatureRuleSuspendResult> DisableFeatureRules(FeatureClass featureClass, TBConnection connection)
        {
            List<FeatureRuleSuspendResult> resultList
                = new List<FeatureRuleSuspendResult>();

            var ruleBaseList = featureClass.RuleBases.IgnoreNullItems();
            foreach (var ruleBase in ruleBaseList)
            {
                // Inactive rule bases are skipped, so only rules this call turned off get a
                // reactivation callback, and rules that were already off stay off.
                if (ruleBase.Active)
                {
                    resultList.Add(DisableFeatureRule(featureClass, ruleBase, connection));
                }
            }

            return resultList;
        }

        /// <summary>
        /// Schaltet die FeatureRules von mehreren Objektklassen aus
        /// </summary>
        public static List<FeatureRuleSuspendResult> DisableFeatureRules(List<FeatureClass> featureClasses, TBConnection connection)
        {
            List<FeatureRuleSuspendResult> resultList
                = new List<FeatureRuleSuspendResult>();

            foreach (var featureClass in featureClasses)
            {
                // Results from all classes go into one flat list, in the order the classes are
                // given.
                resultList.AddRange(DisableFeatureRules(featureClass, connection));
            }

            return resultList;
        }

        private static FeatureRuleSuspendResult DisableFeatureRule(FeatureClass featureClass, RuleBase ruleBase, TBConnection connection)
        {
            // The callback is built before the try so that every result, even a failed one, can
            // carry it. It captures this rule base and connection and does nothing until it is
            // invoked.
            var reactivateAfterSuspendCallBack = new Func<(bool ActivateSuccess, string ErrorMessage)>(
                    () => ReactivateFeatureRule(ruleBase, connection));

            try
            {
                ruleBase.Active = false;
                connection.RuleBases.Update(ruleBase, false);

                var jobResult = new FeatureRuleSuspendResult(
                    featureClass.Name,
                    ruleBase.RuleDef.Name,
                    reactivateAfterSuspendCallBack)
                {
                    SuspendSuccess = true
                };
                return jobResult;
            }
            catch (Exception ex)
            {
                // On failure the exception becomes a formatted message with the class name, rule
                // name and exception text instead of being rethrown, so one failing rule does not
                // stop the others.
                var jobResult = new FeatureRuleSuspendResult(
                    featureClass.Name,
                    ruleBase.RuleDef.Name,
                    reactivateAfterSuspendCallBack)
                {
                    SuspendSuccess = false,
                    ErrorMessage = string.Format(
                    Resources.FeatureRuleHelperSuspendError,
                    featureClass.Name,
                    ruleBase.RuleDef.Name,
                    ex.Message)
                };
                return jobResult;
            }
        }

        /// <summary>
        /// Returns a tuple instead of throwing, with an empty message on success.
        /// </summary>
        private static (bool ActivateSuccess, string ErrorMessage) ReactivateFeatureRule(RuleBase ruleBase, TBConnection connection)
        {
            try
            {
                ruleBase.Active = true;
                connection.RuleBases.Update(ruleBase, false);
                return (true, string.Empty);
            }
            catch (Exception ex)
            {
                return (false, string.Format(
                    Resources.FeatureRuleHelperReactivateError,
                    ruleBase.FeatureClass.Name,
                    ruleBase.RuleDef.Name,
                    ex.Message));
            }
        }

        #endregion methods
    }
}
