/*
 * Switches a fixed set of metadata feature rules on or off for the feature classes of an Autodesk
 * Map IM connection. The constructor fills the rule-name list, which both public methods read.
 * DisableFeatureRule deactivates matching rule bases on every feature class. AddFeatureRules
 * attaches or reactivates each named rule on one feature class through AddFeatureRule. Both public
 * methods finish with UpdateTriggers, after all rule-base changes.
 */
using Autodesk.Map.IM.Data;
using BELDERIX.API.Core.Linq;
using BELDERIX.IM.Metadata.FeatureRulePlugIns;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.IM.Metadata.Controllers
{
    internal class FeatureRulesController
    {
        /// <summary>
        /// Each entry is both a RuleDef name and a method name looked up on
        /// MetadataFeatureRulePlugIn.
        /// </summary>
        private List<string> MetadataRuleNames { get; } = new List<string>();

        public FeatureRulesController()
        {
            // Rule Methode instanzieren,
            // sonst wird sie nicht in der Datenbank angelegt.
            MetadataFeatureRulePlugIn metadataFeatureRulePlugIn = new MetadataFeatureRulePlugIn();

            // Regelnamen aufnehmen
            MetadataRuleNames.Add("GB_Metadata_AIU");
            MetadataRuleNames.Add("GB_Metadata_AD");
        }

        internal void DisableFeatureRule(TBConnection conn)
        {
            // The constructor always fills the list, so in practice this returns early only if it
            // is empty.
            if (MetadataRuleNames == null || !MetadataRuleNames.Any())
                return;

            foreach (FeatureClass featureClass in conn.FeatureClasses)
            {
                foreach (RuleBase featureRuleBase in featureClass.RuleBases.IgnoreNullItems())
                {
                    // A rule base without a RuleDef yields a null name, which never matches
                    // because the list holds no null.
                    if (MetadataRuleNames.Contains(featureRuleBase?.RuleDef?.Name))
                    {
                        // Inactive rules are skipped, so they cause no database write.
                        if (featureRuleBase.Active)
                        {
                            featureRuleBase.Active = false;
                            conn.RuleBases.Update(featureRuleBase);
                        }
                    }
                }
            }
            // Runs once after all classes, even when no rule was changed.
            conn.RuleBases.UpdateTriggers();
        }

        internal void AddFeatureRules(TBConnection connection, long featureClassId)
        {
            if (MetadataRuleNames == null || !MetadataRuleNames.Any())
                return;

            // Loads all feature classes and matches by ID; an unknown ID returns without touching
            // any rules.
            FeatureClass featureClass = connection.FeatureClasses.ToList()
                .Find((FeatureClass fc) => fc.ID == featureClassId);
            if (featureClass is null)
                return;

            Type classType = typeof(MetadataFeatureRulePlugIn);
            foreach (string featureRuleName in MetadataRuleNames)
            {
                AddFeatureRule(connection: connection
                               , featureClass: featureClass
                               , classType: classType
                               , methodName: featureRuleName);
            }

            // aktualisiert das TRIGGER_INFO im Oracle Spatial Layer
            connection.RuleBases.UpdateTriggers();
        }

        private void AddFeatureRule(TBConnection connection
                                    , FeatureClass featureClass
                                    , Type classType
                                    , string methodName)
        {
            // The RuleDef is resolved by rule name plus the plug-in class's module and full type
            // name.
            RuleDef eventTrigger = connection.RuleDefs[RuleName: methodName
                        , modulename: classType.Module.Name
                        , classname: classType.FullName];

            if (featureClass.RuleBases.Contains(eventTrigger))
            {
                // Single needs exactly one rule base with this name on the class, or it throws.
                RuleBase rb = featureClass.RuleBases
                    .Single((RuleBase elem) => elem.RuleDef.Name.Equals(methodName));

                if (!rb.Active)
                {
                    rb.Active = true;
                    connection.RuleBases.Update(rb);
                }
            }
            else
            {
                // The rule is not yet attached, so a new rule base links the RuleDef to this
                // feature class.
                connection.RuleBases.Add(RuleDef: eventTrigger, FC: featureClass);
            }
        }
    }
}
