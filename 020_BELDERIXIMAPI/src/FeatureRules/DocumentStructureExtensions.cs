/*
 * Registers one feature rule delegate on several feature classes of a DocumentStructure, by name.
 * AddFeatureRules validates its arguments, asks GetAddFeatureRuleAction for a per-name action
 * bound to the matching AddFeatureRule overload, and runs that action for each name.
 * GetFeatureClass resolves each name through the connection and throws when no class is found.
 * Errors for a name go to the caller's onException callback, whose return value decides whether
 * the loop continues.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.FeatureRules;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.Update;
using BELDERIX.API.Core.Diagnostics;
using log4net;
using System;
using System.Collections.Generic;

namespace BELDERIX.IM.API.FeatureRules
{    /// <summary>
     /// Erweiterungsmethoden für DocumentStructure
     /// </summary>
    public static class DocumentStructureExtensions
    {
        /// <summary>
        /// Fügt eine betimmte FeatureRule nach Objektklasse hinzu
        /// </summary>
        public static void AddFeatureRules(
            this DocumentStructure updateHelperDocumentStructure,
            BeforeInsertUpdateFeatureRuleDelegate functionToCall,
            IEnumerable<string> featureNames,
            Func<Exception, string, bool> onException)
        {
            updateHelperDocumentStructure.ThrowIfIsNull(nameof(updateHelperDocumentStructure));
            functionToCall.ThrowIfIsNull(nameof(functionToCall));

            // The delegate type is tested once here rather than once for every feature class name.
            var addFeatureRuleAction = GetAddFeatureRuleAction(
                updateHelperDocumentStructure,
                functionToCall);

            foreach (var featureName in featureNames)
            {
                try
                {
                    addFeatureRuleAction(featureName);
                }
                catch (Exception ex)
                {
                    // Returning false from onException stops registration, so names before the
                    // failing one stay registered and the rest are left untouched; returning true
                    // skips only the failing name.
                    if (!onException(ex, featureName))
                        return;
                }
            }
        }

        /// <summary>
        /// Picks the AddFeatureRule overload that matches the delegate type. If none match, the
        /// action does nothing and raises no error.
        /// </summary>
        private static Action<string> GetAddFeatureRuleAction(
            DocumentStructure updateHelperDocumentStructure,
            Delegate functionToCall)
        {
            Action<string> addFeatureRuleAction = _ => { };

            // Each branch captures the typed variable so the lambda calls the overload for that
            // delegate type. The feature class is looked up only when the action runs, so a bad
            // name fails inside the try block of AddFeatureRules.
            if (functionToCall is AfterDeleteFeatureRuleDelegate afterDelete)
            {
                addFeatureRuleAction = (string featureName) =>
                   updateHelperDocumentStructure.AddFeatureRule(
                       afterDelete,
                       GetFeatureClass(updateHelperDocumentStructure, featureName));
            }

            if (functionToCall is AfterInsertUpdateFeatureRuleDelegate afterInsertUpdate)
            {
                addFeatureRuleAction = (string featureName) =>
                    updateHelperDocumentStructure.AddFeatureRule(
                        afterInsertUpdate,
                        GetFeatureClass(updateHelperDocumentStructure, featureName));
            }

            if (functionToCall is BeforeDeleteFeatureRuleDelegate beforeDelete)
            {
                addFeatureRuleAction = (string featureName) =>
                    updateHelperDocumentStructure.AddFeatureRule(
                        beforeDelete,
                        GetFeatureClass(updateHelperDocumentStructure, featureName));
            }

            if (functionToCall is BeforeInsertUpdateFeatureRuleDelegate beforeInsertUpdate)
            {
                addFeatureRuleAction = (string featureName) =>
                    updateHelperDocumentStructure.AddFeatureRule(
                        beforeInsertUpdate,
                        GetFeatureClass(updateHelperDocumentStructure, featureName));
            }

            return addFeatureRuleAction;
        }

        private static FeatureClass GetFeatureClass(DocumentStructure updateHelper, string featureClassName)
        {
            featureClassName.ThrowIfStringIsNullOrEmpty(nameof(featureClassName));

            FeatureClass result = updateHelper.TBConnection.FeatureClasses[featureClassName];
            // When the lookup yields null, FeatureClassNotExistsException is thrown, and
            // AddFeatureRules passes it to onException along with that name.
            if (result == null) throw new FeatureClassNotExistsException(featureClassName);
            return result;
        }
    }
}
