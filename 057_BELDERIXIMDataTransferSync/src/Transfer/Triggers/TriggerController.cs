/*
 * Switches off named feature-class rules on a connection and returns TriggerResult handles whose
 * callbacks turn each rule back on. GetTriggerNames yields the four rule names, DisableTriggers
 * deactivates the matching active rule bases in every feature class, and DisposeTriggerResults
 * disposes the handles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using BELDERIX.API.Core.Linq;
using BELDERIX.IM.API.Interlis2OID;
using BELDERIX.IM.Data.Transfer.Sync.ObjectRules;
using BELDERIX.IM.Data.Transfer.Sync.Transfer;

namespace BELDERIX.IM.Data.Transfer.Sync.Transfer.Triggers
{
    internal class TriggerController
    {
        /// <summary>
        /// An iterator, so nothing here runs until it is enumerated. The two rule objects are
        /// constructed again each time DisableTriggers enumerates it, in Any and in each Contains
        /// call.
        /// </summary>
        internal IEnumerable<string> GetTriggerNames()
        {
            // create temporarily instances (-> startup the rules)
            var temp = new SyncFeatureRules();
            var temp2 = new Interlis2OIDFeatureRule();

            yield return "GB_OI_DataSync_BI";
            yield return "GB_OI_DataSync_BU";
            yield return "GB_OI_DataSync_BD";
            yield return "GB_Insert_OID_BI";
        }


        internal IEnumerable<TriggerResult> DisableTriggers(TBConnection conn, IEnumerable<string> triggerNames)
        {
            var rslt = new List<TriggerResult>();
            if (triggerNames == null || !triggerNames.Any())
                return rslt;

            var allClasses = conn.FeatureClasses;

            foreach (FeatureClass featureClass in allClasses)
            {
                foreach (var ruleBase in featureClass.RuleBases.IgnoreNullItems())
                {
                    // Only active rules are switched off and recorded, so disposing the results
                    // never turns on a rule that was already off.
                    if (triggerNames.Contains(ruleBase?.RuleDef?.Name) && ruleBase.Active)
                    {
                        ruleBase.Active = false;
                        // Each closure captures its own ruleBase from the foreach, so it
                        // reactivates exactly that rule.
                        rslt.Add(new TriggerResult(featureClass.Name, ruleBase.RuleDef?.Name, () => ruleBase.Active = true));
                    }
                }
            }

            return rslt;
        }

        internal void DisposeTriggerResults(IEnumerable<TriggerResult> triggerResults)
        {
            // A null list or null items are ignored.
            if (triggerResults != null)
            {
                foreach (var tr in triggerResults.IgnoreNullItems())
                    tr.Dispose();
            }
        }
    }
}
