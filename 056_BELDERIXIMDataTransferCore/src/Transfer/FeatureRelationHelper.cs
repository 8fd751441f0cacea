/*
 * Rewrites relation attributes that hold feature FIDs after features have been copied and given
 * new FIDs. Both public methods first reduce the relations to one per child table and column, skip
 * the relations that UpdateRequired rejects, and then walk every feature of each child class whose
 * FID is in the caller's updated list. Each walk sets the shared progress data: a global value
 * from ProgressCalculator for each relation, then per-feature counters. When a mapped FID replaces
 * an attribute value, the feature is written back and the transaction is asked to commit. Transfer
 * and import use a mapping supplied by the caller, while merge builds its mapping by matching
 * ILI2_OID values between the two connections.
 */
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.Data.Transfer.Core.Database;
using BELDERIX.IM.Data.Transfer.Core.Enums;
using BELDERIX.IM.Data.Transfer.Core.Extensions;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.Data.Transfer.Core.Logging;
using BELDERIX.IM.Data.Transfer.Core.Properties;
using BELDERIX.IM.Data.Transfer.Core.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.Data.Transfer.Core.Transfer
{
    public class FeatureRelationHelper
    {
        private readonly IProgressData progressData;
        private readonly Logger logger;
        private readonly TransferType transferType;
        private readonly ITransaction transaction;

        public FeatureRelationHelper(IProgressData progressData, Logger logger, TransferType transferType, ITransaction transaction)
        {
            this.progressData = progressData;
            this.logger = logger;
            this.transferType = transferType;
            this.transaction = transaction;
        }

        /// <summary>
        /// changedFids maps an old FID to its new FID. Example: with {10→25}, an updated child
        /// feature whose relation column holds 10 is rewritten to 25. Null values and values not in
        /// the map are left as they are. Only child classes whose names appear in
        /// affectedFeatureClasses are touched, and the check is an exact, case-sensitive match.
        /// </summary>
        public void UpdateRelationsTransferAndImport(Autodesk.Map.IM.Data.Relations relations, List<long> updatedfeatures, Dictionary<long, long> changedFids, List<string> affectedFeatureClasses)
        {
            //Create or Update with changed FIDs
            if (relations == null) { return; }

            TBConnection connection = relations.TBConnection;
            // Grouping means a child column that several relations point into is rewritten only
            // once, even though relations with the same child column but different parents are
            // collapsed.
            List<Relation> relationsGrouped = GroupRelationsByChildAttrName(relations);

            //Init and set global progress data
            ProgressCalculator calc = new ProgressCalculator(transferType)
            {
                RelationsSteps = relationsGrouped.Count()
            };

            progressData.TaskName = Resources.Progress_UpdateRelations;
            progressData.TaskStepName = string.Empty;
            // Sets the starting point of the relation phase in the overall progress; each relation
            // that passes the checks below then moves it one step forward.
            progressData.Value = calc.UpdateRelationsByChangedFidsStart;

            foreach (Relation rela in relationsGrouped)
            {
                ///UPDATE TARGET: Only if relations target is not in domains
                if (UpdateRequired(connection, rela, false))
                {
                    FeatureClass currentFeatureClass = rela.ChildFeatureClass;

                    if (affectedFeatureClasses.Contains(currentFeatureClass.Name))
                    {
                        FeatureList features = currentFeatureClass.GetFeatures();

                        ///UPDATE in LOG
                        progressData.TaskStepName = $"{Resources.Progress_UpdateObjects} { currentFeatureClass.Name}";

                        ///UPDATE in PROGRESS
                        progressData.Value = calc.GetNextRelationsTransferStep();

                        //Init and set local progress data
                        progressData.ResetCounters();
                        // Count() enumerates the feature list once before the loop, so the
                        // per-feature counter has its maximum before any steps are reported.
                        progressData.MaxFeatureCounter = features.Count();

                        foreach (Feature feat in features)
                        {
                            ///UPDATE in PROGRESS
                            progressData.FeatureCounterSetStep();

                            // Features that were not part of this transfer keep their relation
                            // values, even if those values appear in changedFids.
                            if (updatedfeatures.Contains(feat.FID))
                            {
                                bool toUpdate = false;

                                ///IN MEMORY: replace FID with FID of changed feature (matched by OID)
                                Autodesk.Map.IM.Data.Attribute attr = feat.Attributes[rela.ChildColumnName];

                                //ignore values which are not relation values and for which no change happend
                                if (attr.Value != DBNull.Value && changedFids.ContainsKey(attr.ValueLong))
                                {
                                    long oldFid = attr.ValueLong;
                                    long fid = changedFids[oldFid];
                                    // Changes only the in-memory attribute; nothing reaches the
                                    // database until UpdateFeature below.
                                    attr.Value = fid;

                                    logger.WriteInfo(string.Format(Resources.FeatureRelationHelper_UpdateRelation, feat.FeatureClass.Name, feat.GetOID(), attr.Name, oldFid, fid));

                                    toUpdate = true;
                                }

                                //In DATABASE: if in memory has changed, then UPDATE
                                if (toUpdate)
                                {
                                    // A foreach iteration variable cannot be passed by ref, so it
                                    // is copied to a local before UpdateFeature(ref ...).
                                    Feature tmpFeat = feat;
                                    currentFeatureClass.UpdateFeature(ref tmpFeat);

                                    // Called after every single feature write, so whatever commit
                                    // the transaction decides on happens per feature, not per
                                    // class.
                                    transaction.ConditionalCommitOnlyFilebased();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// After a merge, child features in toConnection may still hold FIDs from fromConnection.
        /// The mapping matches features by ILI2_OID. Unlike the transfer path, every child class is
        /// processed, relations whose parent is a topology class are skipped, and values with no
        /// OID match are set to null.
        /// </summary>
        public void UpdateRelationsMerge(TBConnection toConnection, TBConnection fromConnection, List<long> updatedfeatures)
        {
            //Update after Merge
            if (fromConnection == null || toConnection == null) { return; }

            // Building the mapping can throw ArgumentException on a duplicated OID, which happens
            // before any progress is reported or any feature is changed.
            Dictionary<long, long> fromToNewFids = GetFidToFidDictionaryByOid(fromConnection, toConnection);
            List<Relation> relationsGrouped = GroupRelationsByChildAttrName(toConnection.Relations);

            //Init and set global progress data
            ProgressCalculator calc = new ProgressCalculator(transferType)
            {
                RelationsSteps = relationsGrouped.Count()
            };

            progressData.TaskName = Resources.Progress_UpdateRelations;
            progressData.TaskStepName = string.Empty;
            progressData.Value = calc.UpdateRelationsByOidStart;

            foreach (Relation rela in relationsGrouped)
            {
                ///UPDATE TARGET: Only if relations target is not in domains
                if (UpdateRequired(toConnection, rela, true))
                {
                    FeatureClass currentFeatureClass = rela.ChildFeatureClass;
                    FeatureList features = currentFeatureClass.GetFeatures();

                    ///UPDATE in LOG
                    progressData.TaskStepName = $"{Resources.Progress_UpdateObjects} { currentFeatureClass.Name}";

                    ///UPDATE in PROGRESS
                    progressData.Value = calc.GetNextRelationsMergeStep();

                    //Init and set local progress data
                    progressData.ResetCounters();
                    progressData.MaxFeatureCounter = features.Count();

                    foreach (Feature feat in features)
                    {
                        ///UPDATE in PROGESS
                        progressData.FeatureCounterSetStep();
                        // Only features listed as updated are rewritten; the rest of the child
                        // class is counted for progress but otherwise untouched.
                        if (updatedfeatures.Contains(feat.FID))
                        {
                            bool toUpdate = false;

                            ///IN MEMORY: if value in dictionary, then replace FID with FID of transfered feature (matched by OID)
                            Autodesk.Map.IM.Data.Attribute attr = feat.Attributes[rela.ChildColumnName];
                            //ignore values which are not relation values
                            if (attr.Value != DBNull.Value)
                            {
                                long oldFid = attr.ValueLong;
                                // Example: with a map of {10→42}, a value of 10 becomes 42; with
                                // {10→10} nothing changes and no write happens; if 10 is not a
                                // key, the branch below clears the value.
                                if (fromToNewFids.ContainsKey(attr.ValueLong))
                                {
                                    long fid = fromToNewFids[oldFid];
                                    if (oldFid != fid) //NOTE: Vergleich von oldFid / fid notwendig, da DWG im Referenzdatamodell eine andere FID vergeben wird wie VEK
                                    {
                                        attr.Value = fid;

                                        logger.WriteInfo(string.Format(Resources.FeatureRelationHelper_UpdateRelation, feat.FeatureClass.Name, feat.GetOID(), attr.Name, oldFid, fid));

                                        toUpdate = true;
                                    }
                                }
                                else
                                {
                                    //no feature has same OID so set relation to null
                                    attr.Value = null;
                                    // A cleared relation is logged as a warning rather than an
                                    // error, and the merge goes on with the next feature.
                                    logger.WriteWarning(string.Format(Resources.FeatureRelationHelper_NoOidRelation, feat.FeatureClass.Name, feat.GetOID(), attr.Name, oldFid));
                                    toUpdate = true;
                                }
                            }

                            //In DATABASE: if in memory has changed, then UPDATE
                            if (toUpdate)
                            {
                                // Copied to a local because UpdateFeature takes the feature by
                                // ref, which a foreach variable does not allow.
                                Feature tmpFeat = feat;
                                currentFeatureClass.UpdateFeature(ref tmpFeat);

                                // Runs once for each rewritten feature, in the same way as in the
                                // transfer path.
                                transaction.ConditionalCommitOnlyFilebased();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rejects a relation when its parent table is a domain table, when ignoreTopologies is set
        /// and the parent is a topology or connection class, or when either the parent or the child
        /// table name starts with one of the ignored prefixes. The checks run in that order, and
        /// the first match returns false.
        /// </summary>
        private static bool UpdateRequired(TBConnection connection, Relation relation, bool ignoreTopologies)
        {
            //UPDATE: Only if relation target is not in domains
            if (connection.Domains.Contains(relation.ParentTableName))
                return false;

            //UPDATE: Only if relations are not on Topology Classes (needed during Merge after Upload, because of missing anchor-featureclass-mapping)
            if (ignoreTopologies && TopologyHelper.IsTopologyFeatureClass(relation.ParentTableName))
                return false;

            // Names are upper-cased before the prefix test, so "tb_values" is caught by "TB_" in
            // the same way as "TB_VALUES".
            if (ignoreBeginning.Any(beginning => relation.ParentTableName.ToUpper().StartsWith(beginning)))
            {
                return false;
            }

            //ignore ILI-relations containing only a OID not a fid
            if (ignoreBeginning.Any(beginning => relation.ChildTableName.ToUpper().StartsWith(beginning)))
            {
                return false;
            }

            return true;
        }

        //Prefixes to ignore
        private static readonly List<string> ignoreBeginning = new List<string>() { "TB_", "OI_", "ILI_", "ILI2_" };

        /// <summary>
        /// Makes two passes. The first maps each non-empty ILI2_OID in the source connection to its
        /// FID. The second does the same for the destination and pairs the source FID with the
        /// destination FID whenever the OID is in both. Example: source FID 10 with OID "a" and
        /// destination FID 42 with OID "a" give {10→42}. A source OID with no destination match is
        /// left out of the result. The same OID twice within one connection, even across different
        /// feature classes, throws ArgumentException.
        /// </summary>
        private static Dictionary<long, long> GetFidToFidDictionaryByOid(TBConnection sourceConnection, TBConnection destinationConnection)
        {
            Dictionary<string, long> oidOldFidPairs = new Dictionary<string, long>();
            Dictionary<string, long> oidNewFidPairs = new Dictionary<string, long>();

            Dictionary<long, long> oldNewFidPairs = new Dictionary<long, long>();

            //Fill with old FIDS and associated OIDs
            foreach (FeatureClass currentFeatureClass in sourceConnection.FeatureClasses)
            {
                // Feature classes without an ILI2_OID attribute add nothing to the mapping, so
                // relations that point into them cannot be resolved by OID.
                if (currentFeatureClass.Attributes.Contains("ILI2_OID"))
                {
                    var features = currentFeatureClass.GetFeatures();
                    foreach (Feature feat in features)
                    {
                        string oid = feat.Attributes["ILI2_OID"].ValueString;

                        //only add features of which OID is set
                        if (!string.IsNullOrEmpty(oid))
                        {
                            //OID already given? then ERROR
                            if (oidOldFidPairs.ContainsKey(oid))
                            {
                                long oldFid = oidOldFidPairs[oid];
                                // Loads the feature registered first under this OID only so that
                                // the error message can name both of the clashing features.
                                Feature oidOldFeature = sourceConnection.FeatureClasses.GetFeatures(new long[] { oldFid }, false).FirstOrDefault();
                                throw new ArgumentException(string.Format(Resources.Error_DublicatedOid, oid, sourceConnection.Identifier.ShortConnectionString, feat.FeatureClass.Name, feat.FID, oidOldFeature.FeatureClass.Name, oidOldFeature.FID));
                            }
                            else
                            {
                                oidOldFidPairs.Add(oid, feat.FID);
                            }
                        }
                    }
                }
            }

            //Fill with new FIDS and associate FIDS by OID
            foreach (FeatureClass currentFeatureClass in destinationConnection.FeatureClasses)
            {
                if (currentFeatureClass.Attributes.Contains("ILI2_OID"))
                {
                    var features = currentFeatureClass.GetFeatures();
                    foreach (Feature feat in features)
                    {
                        string oid = feat.Attributes["ILI2_OID"].ValueString;

                        //only add features of which OID is set
                        if (!string.IsNullOrEmpty(oid))
                        {
                            //OID already given? then ERROR
                            if (oidNewFidPairs.ContainsKey(oid))
                            {
                                long newFid = oidNewFidPairs[oid];
                                Feature oidNewFeature = destinationConnection.FeatureClasses.GetFeatures(new long[] { newFid }, false).FirstOrDefault();
                                throw new ArgumentException(string.Format(Resources.Error_DublicatedOid, oid, destinationConnection.Identifier.ShortConnectionString, feat.FeatureClass.Name, feat.FID, oidNewFeature.FeatureClass.Name, oidNewFeature.FID));
                            }
                            else
                            {
                                // Destination OIDs are recorded even when the source has no match,
                                // so duplicates within the destination are still found.
                                oidNewFidPairs.Add(oid, feat.FID);

                                //Match oldFID to newFID
                                if (oidOldFidPairs.ContainsKey(oid))
                                {
                                    oldNewFidPairs.Add(oidOldFidPairs[oid], feat.FID);
                                }
                            }
                        }
                    }
                }
            }

            return oldNewFidPairs;
        }

        /// <summary>
        /// Keys on child table name plus child column name; the first relation seen for a key is
        /// kept and later ones are dropped. Example: two relations into "PIPE.NODE_FID" leave one.
        /// The key comparison is case-sensitive.
        /// </summary>
        private static List<Relation> GroupRelationsByChildAttrName(Autodesk.Map.IM.Data.Relations relations)
        {
            //Unique Relation via Target-FC and Target-Attribute
            Dictionary<String, Relation> relationsDictionary = new Dictionary<string, Relation>();

            foreach (Relation rela in relations)
            {
                string key = rela.ChildTableName + "." + rela.ChildColumnName;
                if (!relationsDictionary.ContainsKey(key))
                {
                    relationsDictionary.Add(key, rela);
                }
            }

            return relationsDictionary.Values.ToList<Relation>();
        }
    }
}
