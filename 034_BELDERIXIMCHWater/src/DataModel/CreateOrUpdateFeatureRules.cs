using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Data.FeatureRules;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.API.FeatureRules;
using BELDERIX.IM.CH.Water.ObjectRules;

namespace BELDERIX.IM.CH.Water.DataModel
{
    /// <summary>
    /// Attaches the feature rules of the water data model to its feature classes: the pressure zone
    /// assignment, the complex labels and the date and user stamps.
    /// </summary>
    internal static class CreateOrUpdateFeatureRules
    {
        /// <summary>The utility geometry classes; their before-insert rule keeps the new geometries for the attribute rule.</summary>
        private static readonly string[] GeometryClasses = { "WA_LINE", "WA_POINT" };

        /// <summary>The network attribute classes that take the pressure zone of their geometry.</summary>
        private static readonly string[] NetworkClasses =
        {
            "WA_PI_PIPE", "WA_PO_VA_VALVE", "WA_PO_HY_HYDRANT", "WA_PO_FI_FITTING", "WA_PO_PU_PUMP", "WA_PO_RE_RESERVOIR",
            "WA_PO_SO_SOURCE", "WA_PO_SA_SAMPLE", "WA_PO_HC_HOUSE_CONN", "WA_PO_AR_ARMATURE",
        };

        /// <summary>The classes with a geometry of their own that take the pressure zone after insert.</summary>
        private static readonly string[] OwnGeometryClasses = { "WA_MI_LOGGER", "WA_PI_DAMAGE" };

        /// <summary>The label tables of the complex labels: a new label gets its text.</summary>
        private static readonly string[] ComplexLabelTables = { "WA_SI_SITE_TBL", "WA_PO_HY_HYDRANT_TBL" };

        /// <summary>The classes whose change renews the complex labels (the labelled ones, the site's pumps and reservoirs, the labels' help lines).</summary>
        private static readonly string[] ComplexLabelSources = { "WA_SI_SITE", "WA_PO_HY_HYDRANT", "WA_PO_PU_PUMP", "WA_PO_RE_RESERVOIR", "WA_SI_SITE_TBL", "WA_PO_HY_HYDRANT_TBL" };

        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            var pressureZoneRules = new WelbeTroFeatureRules();
            var complexLabelRules = new WelbeTroFeatureRulesComplexLabels();

            Add(updateHelper, GeometryClasses, name => updateHelper.AddFeatureRule(new BeforeInsertUpdateFeatureRuleDelegate(pressureZoneRules.GB_WA_SetPressureZone_G_BI), updateHelper.TBConnection.FeatureClasses[name]));
            Add(updateHelper, NetworkClasses, name => updateHelper.AddFeatureRule(new BeforeInsertUpdateFeatureRuleDelegate(pressureZoneRules.GB_WA_SetPressureZone_A_BI), updateHelper.TBConnection.FeatureClasses[name]));
            Add(updateHelper, OwnGeometryClasses, name => updateHelper.AddFeatureRule(new AfterInsertUpdateFeatureRuleDelegate(pressureZoneRules.GB_WA_SetPressureZone_AI), updateHelper.TBConnection.FeatureClasses[name]));
            Add(updateHelper, ComplexLabelTables, name => updateHelper.AddFeatureRule(new AfterInsertUpdateFeatureRuleDelegate(complexLabelRules.GB_WA_ComplexLabel_AI), updateHelper.TBConnection.FeatureClasses[name]));
            Add(updateHelper, ComplexLabelSources, name => updateHelper.AddFeatureRule(new AfterInsertUpdateFeatureRuleDelegate(complexLabelRules.GB_WA_ComplexLabel_AU), updateHelper.TBConnection.FeatureClasses[name]));

            var stampedClasses = new List<string>(NetworkClasses);
            stampedClasses.AddRange(OwnGeometryClasses);
            stampedClasses.Add("WA_SI_SITE");
            stampedClasses.Add("WA_AD_PRESSUREZONE");
            Func<Exception, string, bool> goOn = (exception, name) =>
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Warning, name + ": " + exception.Message);
                return true;
            };
            updateHelper.AddFeatureRules(new ObjectRules.DateCreationFeatureRule().GB_Insert_DateCreation_BI, stampedClasses, goOn);
            updateHelper.AddFeatureRules(new ObjectRules.DateModificationFeatureRule().GB_Insert_DateModified_BIBU, stampedClasses, goOn);
            updateHelper.AddFeatureRules(new ObjectRules.UserCreationFeatureRule().GB_Insert_UserCreation_BI, stampedClasses, goOn);
            updateHelper.AddFeatureRules(new ObjectRules.UserModificationFeatureRule().GB_Insert_UserModification_BIBU, stampedClasses, goOn);
        }

        /// <summary>Attaches a rule to each class of the model; a class the document lacks is reported and passed over.</summary>
        private static void Add(DocumentStructure updateHelper, IEnumerable<string> featureClassNames, Action<string> addRule)
        {
            foreach (string name in featureClassNames)
            {
                if (updateHelper.TBConnection.FeatureClasses[name] == null)
                {
                    updateHelper.SendUpdateInfoMessage(UpdateMessageType.Warning, string.Format(Properties.Resources.refRowFeatureclassInexisted, name));
                    continue;
                }
                addRule(name);
            }
        }
    }
}
