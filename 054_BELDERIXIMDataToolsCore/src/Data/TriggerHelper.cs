using Autodesk.Map.IM.Data;
using BELDERIX.IM.Data.Tools.Core.Logging;
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.IM.Data.Tools.Core.Data
{
    public static class TriggerHelper
    {
        /// <summary>
        /// Switches off every active feature rule of the classes; rules already off are left out, so
        /// resuming never switches on a rule that was off before.
        /// </summary>
        public static List<TriggerSuspendResult> DisableFeatureRules(List<FeatureClass> featureClasses, TBConnection connection, Logger logger)
        {
            var result = new List<TriggerSuspendResult>();

            foreach (var featureClass in featureClasses.Where(fc => fc != null))
            {
                foreach (RuleBase ruleBase in featureClass.RuleBases.Where(rule => rule.Active))
                {
                    ruleBase.Active = false;
                    connection.RuleBases.Update(ruleBase, false);
                    logger.WriteDebug(string.Format("Feature rule {0} of {1} suspended", ruleBase.RuleDef?.Name, featureClass.Name));

                    result.Add(new TriggerSuspendResult(featureClass.Name, ruleBase.RuleDef?.Name, () =>
                    {
                        ruleBase.Active = true;
                        connection.RuleBases.Update(ruleBase, false);
                    }));
                }
            }

            return result;
        }
    }
}
