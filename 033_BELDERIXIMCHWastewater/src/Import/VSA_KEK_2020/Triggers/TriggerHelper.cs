/*
 * Turns off the active feature rules of the named feature classes on one connection. For each rule
 * it turns off, it returns a record with the class name, the rule definition name and a callback
 * that turns that rule back on.
 */
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using BELDERIX.API.Core.Linq;
using BELDERIX.API.Core.Logging;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Triggers
{
    internal class TriggerHelper
    {
        private readonly TBConnection connection;

        internal TriggerHelper(TBConnection connection)
        {
            this.connection = connection;
        }
        /// <summary>
        /// Only rules that were active get a record, so running every returned callback restores
        /// just what this call changed. A name given twice finds the same class, whose rules are
        /// already off by then, so no duplicate records arise.
        /// </summary>
        internal List<TriggerResult> DisableFeatureRulesForFeatureClasses(List<string> featureClassNames)
        {
            List<TriggerResult> result = new List<TriggerResult>();
            List<FeatureClass> featureClasses=new List<FeatureClass>();
            foreach (var fcName in featureClassNames)
            {
                featureClasses.Add(connection.FeatureClasses[fcName]);
            }

            foreach (var itemToClean in featureClasses)
            {
                foreach (RuleBase ruleBase in itemToClean.RuleBases.IgnoreNullItems())
                {


                    if (ruleBase.Active)
                    {
                        ruleBase.Active = false;
                        // A null RuleDef gives a null rule name in the record.
                        result.Add(new TriggerResult(itemToClean.Name,ruleBase.RuleDef?.Name,()=>
                        {
                            ruleBase.Active = true;
                        }));
                    }
                }
            }
            return result;
        }
    }
}
