/*
 * Copies features from a list of source feature classes into the same-named feature classes of a
 * destination connection and reports progress along the way. Classes are paired by name; for every
 * transfer type except Import, each matched destination class is emptied first and then all source
 * features are inserted. For Import, destination features are indexed by their OID attribute: a
 * source feature with a known OID updates the existing row under that row's FID, and every other
 * source feature is inserted. Successful features outside model classes are recorded as
 * source-to-destination FID pairs, and the transaction is asked to commit after each success.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Exception.DbException;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.Data.Transfer.Core.Enums;
using BELDERIX.IM.Data.Transfer.Core.Extensions;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.Data.Transfer.Core.Logging;
using BELDERIX.IM.Data.Transfer.Core.Transfer;
using BELDERIX.IM.Data.Transfer.Core.UI;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

namespace BELDERIX.IM.Data.Transfer.Core.Database
{
    public class DatabaseAccessObject
    {
        /// <summary>
        /// Names of the OID attribute; model feature classes carry it under the second name.
        /// </summary>
        private const string OIDATTRIBUTENAME = "ILI2_OID";
        private const string OIDMODELATTRIBUTENAME = "ILI2_OID_MODEL";

        /// <summary>
        /// Returns false without logging when any argument is null; otherwise any insert exception
        /// is caught, logged with class name, OID and source text using a message chosen by
        /// exception kind, and false is returned.
        /// </summary>
        public bool InsertFeature(Feature feature, FeatureClass featureClass, Logger logger, string sourceIdentifier = "FID(Quelle): unbekannt")
        {
            if (feature == null || featureClass == null || logger == null)
            {
                return false;
            }
            // The OID is read before the insert so it can be named in the error messages.
            string oID = feature.GetOID();
            string featureClassName = featureClass.Name;

            try
            {
                featureClass.InsertFeature(ref feature);
                return true;
            }
            catch (UniqueConstraintViolatedException eUniqueConstraint)
            {
                logger.WriteError(string.Format(Properties.Resources.DatabaseAccessObject_InsertFeatureErrorUniqueConstraint,featureClassName, oID, sourceIdentifier, eUniqueConstraint.Message));
            }
            catch (FormatException eFormatException)
            {
                logger.WriteError(string.Format(Properties.Resources.DatabaseAccessObject_InsertFeatureErrorType,featureClassName, oID, sourceIdentifier, eFormatException.Message));
            }
            catch (System.Exception e)
            {
                logger.WriteError(string.Format(Properties.Resources.DatabaseAccessObject_InsertFeatureError,featureClassName, oID, sourceIdentifier, e.Message));
            }
            return false;
        }

        /// <summary>
        /// Works like InsertFeature, and also logs an info line with the FID when the update
        /// succeeds.
        /// </summary>
        public bool UpdateFeature(Feature feature, FeatureClass featureClass, Logger logger, string sourceIdentifier = "FID(Quelle): unbekannt")
        {
            if (feature == null || featureClass == null || logger == null)
            {
                return false;
            }

            string oID = feature.GetOID();
            string featureClassName = featureClass.Name;

            try
            {
                featureClass.UpdateFeature(ref feature);
                logger.WriteInfo(string.Format(Properties.Resources.DatabaseAccessObject_Log_UpdateFeature,featureClassName, oID, feature.FID, sourceIdentifier));
                return true;
            }
            catch (UniqueConstraintViolatedException eUniqueConstraint)
            {
                logger.WriteError(string.Format(Properties.Resources.DatabaseAccessObject_UpdateFeatureErrNullValue, featureClassName, oID, feature.FID, sourceIdentifier, eUniqueConstraint.Message));
            }
            catch (FormatException eFormatException)
            {
                logger.WriteError(string.Format(Properties.Resources.DatabaseAccessObject_UpdateFeatureErrType, featureClassName, oID, feature.FID, sourceIdentifier, eFormatException.Message));
            }
            catch (System.Exception e)
            {
                logger.WriteError(string.Format(Properties.Resources.DatabaseAccessObject_UpdateFeatureErr, featureClassName, oID, feature.FID, sourceIdentifier, e.Message));
            }
            return false;
        }

        public bool DeleteFeature(Feature feature, FeatureClass featureClass, Logger logger)
        {
            if (feature == null || featureClass == null)
            {
                return false;
            }
            string oID = feature.GetOID();
            string featureClassName = featureClass.Name;

            try
            {
                // A FID of 0 or less counts as not stored: nothing is deleted, nothing is logged,
                // and false is returned.
                var fID = feature?.FID ?? 0;
                if (fID > 0)
                {
                    featureClass.DeleteFeature(fID);
                    logger.WriteInfo(string.Format(Properties.Resources.DatabaseAccessObject_Log_DeleteFeature, featureClassName, oID, fID));
                    return true;
                }
            }
            catch (System.Exception e)
            {
                logger.WriteError(string.Format(Properties.Resources.DatabaseAccessObject_DeleteFeatureErr, featureClassName, oID, feature.FID, e.Message));
            }

            return false;
        }

        public InsertFeaturesResult InsertFeaturesFromFeatureClasses(TBConnection destinationConnection, List<FeatureClass> sourceFeatureClasses, Logger logger, IProgressData progressData, TransferType transferType, ITransaction transaction)
        {
            InsertFeaturesResult insertFeaturesResult = new InsertFeaturesResult();
            // Without a destination or a logger, an empty result comes back and nothing is
            // touched.
            if (destinationConnection == null || logger == null)
            {
                return insertFeaturesResult;
            }
            var destinationFcs = destinationConnection.FeatureClasses;
            // The flag is true for every transfer type but Import, so in those cases all features
            // of each matched destination class are deleted here, before any copying starts.
            var matchingFCs = GetMatchingFeatureClasses(destinationConnection, sourceFeatureClasses, transferType != TransferType.Import);
            var matchingSourceAndDestinationFCs = matchingFCs.matchingSourceAndDestinationFCs;
            var featureClassIdAttrUpdater = new FeatureClassIdAttrUpdater(logger);
            // Gives the updater the source-to-destination feature class ID map built during
            // matching.
            featureClassIdAttrUpdater.MatchingFeatureClassIds = matchingFCs.matchingFeatureClassIds;
            ProgressCalculator progressCalculator = new ProgressCalculator(transferType);
            {
                progressData.TaskName = Properties.Resources.Progress_TransferMasterToSlave;
                progressData.TaskStepName = string.Empty;
                // One progress step for each matched class pair.
                progressCalculator.TransferSteps = matchingSourceAndDestinationFCs.Count();
                progressData.Value = progressCalculator.TransferStart;
                foreach (var fCs in matchingSourceAndDestinationFCs)
                {
                    var sourceFC = fCs.Item1;
                    var destinationFC = fCs.Item2;
                    var sw = new Stopwatch();
                    sw.Start();
                    var sourceFeatures = sourceFC.GetFeatures();

                    // NameAttribut für OID holen
                    featureClassIdAttrUpdater.LoadFeatureClassIdAttrNames(sourceFC, false);


                    // OID (Modell-Attribut falls Modell-FeatureClass) der Features der Ziel-Featureclass holen und merken 
                    var targetOidAttribut = destinationFC.IsModelFeatureClass ? OIDMODELATTRIBUTENAME : OIDATTRIBUTENAME;
                    // Outside Import both stay unset, so the update branch below is never taken
                    // and every source feature is inserted.
                    bool containsIli2Oid = false;
                    Dictionary<string, Feature> destinationFeaturesWithOid = null;
                    if (transferType == TransferType.Import)
                    {
                        // Throws if two destination features share an OID; this happens before the
                        // try below, so that message reaches the caller unchanged.
                        destinationFeaturesWithOid = GetDestinationFeaturesWithOid(destinationFC, targetOidAttribut);
                        containsIli2Oid = destinationFeaturesWithOid.Any();
                    }

                    var curStep = destinationFC.Name;
                    progressData.TaskStepName = $"{Properties.Resources.Progress_TransferObjects} {curStep}";
                    progressData.Value = progressCalculator.GetNextTransferStep();
                    progressData.ResetCounters();
                    // The feature counters are reset for each class, so they track one class at a
                    // time.
                    progressData.MaxFeatureCounter = sourceFeatures.Count();
                    var counter = 0;
                    try
                    {
                        foreach (var item in sourceFeatures.Select((value, index) => new { value, index }))
                        {
                            var sourceFeature = item.value;
                            Feature createdFeature = null;
                            // The map only decides which branch to take; the matching destination
                            // row is then read again through a query.
                            if (containsIli2Oid && destinationFeaturesWithOid.ContainsKey(sourceFeature.Attributes[targetOidAttribut].ValueString))
                            {
                                var oid = sourceFeature.Attributes[targetOidAttribut].ValueString;
                                // Single quotes are doubled for the SQL literal: an OID of O'1
                                // gives ILI2_OID = 'O''1'.
                                var query = targetOidAttribut + " = '" + oid.Replace("'", "''") + "'";
                                var destinationFeature = destinationFC.GetFeatures(query)?.FirstOrDefault();
                                if (destinationFeature != null)
                                {
                                    var fid = destinationFeature.FID;
                                    // Builds the destination feature under the existing FID, so
                                    // the update overwrites that row.
                                    createdFeature = destinationFC.CreateFeature(fid, sourceFeature);
                                    createdFeature = featureClassIdAttrUpdater.UpdateFeatureClassIdAttrs(createdFeature);
                                    var sourceIdentifier = string.Format(Properties.Resources.Log_FidSource, sourceFeature.FID, sourceFC.Connection.Identifier.ShortConnectionString);
                                    bool success = UpdateFeature(createdFeature, destinationFC, logger, sourceIdentifier);
                                    if (!success)
                                    {
                                        // A failed feature still advances the progress counter,
                                        // but it skips the commit check and the success count; the
                                        // failure has already been logged.
                                        progressData.FeatureCounterSetStep();
                                        continue;
                                    }
                                    // A destination FID is recorded only once, even if several
                                    // source features update it; model classes are never recorded.
                                    if (!insertFeaturesResult.InsertedFeaturesFids.Contains(fid) && !createdFeature.FeatureClass.IsModelFeatureClass)
                                    {
                                        insertFeaturesResult.InsertedFeaturesWithChangedFids.Add(sourceFeature.FID, fid);
                                        insertFeaturesResult.InsertedFeaturesFids.Add(fid);
                                    }
                                }
                            }
                            else
                            {
                                createdFeature = destinationFC.CreateFeature(sourceFeature);
                                createdFeature = featureClassIdAttrUpdater.UpdateFeatureClassIdAttrs(createdFeature);
                                var sourceIdentifier = string.Format(Properties.Resources.Log_FidSource, sourceFeature.FID, sourceFC.Connection.Identifier.ShortConnectionString);
                                bool success = InsertFeature(createdFeature, destinationFC, logger, sourceIdentifier);
                                if (!success)
                                {
                                    progressData.FeatureCounterSetStep();
                                    continue;
                                }
                                // Model feature classes stay out of the FID mapping in both
                                // branches.
                                if (!createdFeature.FeatureClass.IsModelFeatureClass)
                                {
                                    insertFeaturesResult.InsertedFeaturesWithChangedFids.Add(sourceFeature.FID, createdFeature.FID);
                                    insertFeaturesResult.InsertedFeaturesFids.Add(createdFeature.FID);
                                }
                            }

                            // Warns about a feature stored without an OID, except in model or
                            // connection feature classes.
                            if (string.IsNullOrEmpty(createdFeature?.GetOID()) && !IsModelOrConnectionFeatureClass(createdFeature.FeatureClass))
                            {
                                logger.WriteWarning(string.Format(Properties.Resources.DatabaseAccessObject_Warning_OID_not_set,
                                    createdFeature.FeatureClass.Name, sourceFeature.FID, sourceFeature.FeatureClass.Connection.Identifier.ShortConnectionString, createdFeature.FID, createdFeature.FeatureClass.Connection.Identifier.ShortConnectionString));
                            }

                            progressData.FeatureCounterSetStep();
                            counter++;
                            // With a file-based transaction this commits after a batch of
                            // successes; a database transaction ignores the call.
                            transaction.ConditionalCommitOnlyFilebased();
                        }
                    }
                    catch (System.Exception e)
                    {
                        // Only an exception of exactly the type ArgumentException is examined;
                        // derived types are rethrown unchanged.
                        if (e.GetType() == typeof(ArgumentException))
                        {
                            // If the third fragment of the stack trace, split on "at", starts with
                            // a dictionary insert, the error is rethrown with a message naming the
                            // source as holding duplicate FIDs, and the original exception is kept
                            // as the inner one.
                            var sl_traceLines = e.StackTrace.Split(new string[] { "at" }, StringSplitOptions.RemoveEmptyEntries);
                            if (sl_traceLines.Length >= 3 && sl_traceLines[2].Trim().StartsWith("System.Collections.Generic.Dictionary`2.Insert(", true, CultureInfo.CurrentCulture))
                            {
                                //es scheint eine doppelte FID exestieren auf einer FS-Seitenliste.
                                throw new System.ArgumentException("Die Fachschale [" + sourceFC.Connection.Identifier.ShortConnectionString + "] enthält doppelte FIDs. Der Vorgang wird abgebrochen.", e);
                            }
                        }

                        // Any other exception ends the whole transfer, and the remaining class
                        // pairs are not processed.
                        throw;
                    }

                    sw.Stop();
                    var elapsed = sw.Elapsed;
                    // Formats hours, minutes, seconds and hundredths: 65437 ms gives 00:01:05.43.
                    var timeElapsedString = string.Format("{0:00}:{1:00}:{2:00}.{3:00}",
                             elapsed.Hours, elapsed.Minutes, elapsed.Seconds,
                                 elapsed.Milliseconds / 10);
                    // A class with no successful feature produces no timing line.
                    if (counter > 0)
                    {
                        logger.WriteInfo(string.Format(Properties.Resources.DatabaseAccessObject_Log_FeatureClassTransfered, sourceFC.Name, timeElapsedString, counter));
                    }
                }
            }
            // Lists every matched source class, including those where no feature succeeded.
            insertFeaturesResult.TransferedFeatureClasses = matchingSourceAndDestinationFCs.Select(fcs => fcs.sourceFC.Name).ToList();
            return insertFeaturesResult;
        }

        /// <summary>
        /// Returns an empty map when the class lacks the OID attribute; otherwise only rows whose
        /// OID is neither null nor empty are indexed.
        /// </summary>
        private Dictionary<string, Feature> GetDestinationFeaturesWithOid(FeatureClass destinationFeatureClass, string oidAttributName)
        {
            Dictionary<string, Feature> destinationFeaturesWithOid = new Dictionary<string, Feature>();
            if (destinationFeatureClass.Attributes.Contains(oidAttributName))
            {
                var query = $"{oidAttributName} is not null and {oidAttributName} <> ''";
                var destinationFeatures = destinationFeatureClass.GetFeatures(query);
                destinationFeaturesWithOid = GetFeaturesByOid(destinationFeatures, oidAttributName);
            }
            return destinationFeaturesWithOid;
        }

        /// <summary>
        /// Pairs each source class with the destination class of the same name and skips source
        /// classes that have no match. A source class ID that appears twice makes Dictionary.Add
        /// throw an ArgumentException.
        /// </summary>
        private (Dictionary<long, long> matchingFeatureClassIds, List<(FeatureClass sourceFC, FeatureClass destinationFC)> matchingSourceAndDestinationFCs)
            GetMatchingFeatureClasses(TBConnection destinationConnection, List<FeatureClass> sourceFeatureClasses, bool clearMatchingDestinationFeatureClasses)
        {
            FeatureClasses destinationFcs = destinationConnection.FeatureClasses;
            List<(FeatureClass sourceFC, FeatureClass destinationFC)> matchingSourceAndDestinationFCs = new();
            Dictionary<long, long> matchingFeatureClassIds = new Dictionary<long, long>();
            foreach (var sourceFC in sourceFeatureClasses)
            {
                FeatureClass destinationFC;
                if (destinationFcs.TryGet(sourceFC.Name, out destinationFC))
                {
                    matchingSourceAndDestinationFCs.Add((sourceFC, destinationFC));
                    matchingFeatureClassIds.Add(sourceFC.ID, destinationFC.ID);
                    if (clearMatchingDestinationFeatureClasses)
                    {
                        // The condition 1=1 matches every row, so the destination class is
                        // emptied.
                        destinationFC.DeleteFeatures("1=1");
                    }
                }

            }

            return (matchingFeatureClassIds, matchingSourceAndDestinationFCs);
        }

        /// <summary>
        /// Dictionary mit Key (OID) und Wert (Feature) aus einer Feature-Class erstellen.
        /// </summary>
        /// <param name="featuresWithOid">Features mit einem mit OID gefüllten Attribut.</param>
        /// <param name="oidAttributName">Name des Attributs welches die OID enthählt.</param>
        private Dictionary<string, Feature> GetFeaturesByOid(FeatureList featuresWithOid, string oidAttributName)
        {

            Dictionary<string, Feature> featureDictionary = new Dictionary<string, Feature>();
            foreach (Feature featuresWithOidFeature in featuresWithOid)
            {
                // Keys are the attribute's string form; a repeated key throws with the FIDs of
                // both features so the duplicate can be located.
                var key = featuresWithOidFeature.Attributes[oidAttributName].ValueString;
                if (featureDictionary.ContainsKey(key))
                {
                    Feature fe = featureDictionary[key];
                    throw new ArgumentException(string.Format(Properties.Resources.Error_DublicatedOid, key, featuresWithOidFeature.FeatureClass.Connection.Identifier.ShortConnectionString, featuresWithOidFeature.FeatureClass.Name, featuresWithOidFeature.FID, fe.FeatureClass.Name, fe.FID));
                }

                featureDictionary.Add(key, featuresWithOidFeature);
            }
            return featureDictionary;
        }

        /// <summary>
        /// Lets the missing-OID warning skip connection and model feature classes.
        /// </summary>
        private bool IsModelOrConnectionFeatureClass(FeatureClass featureClass)
        {
            return TopologyHelper.IsConnectionFeatureClass(featureClass.Name) || featureClass.IsModelFeatureClass;
        }
    }
}
