/*
 * Moves features between a master and a slave connection in three modes: Transfer copies master
 * data into a slave that holds none yet, Merge writes the slave's recorded changes back to the
 * master, and Sync runs the merge and then, only if it succeeded, the transfer. Merge and Sync
 * need PrepairMerge first; it checks the start conditions, compares the slave's modified features
 * with the master, lets conflicts be handled and keeps the result in comparedFeatures. Each write
 * phase runs in transactions with the named rules switched off through TriggerController and
 * handed back in a finally block. Success means the shared logger holds no warnings or errors, and
 * nothing here clears it, so entries from earlier phases count too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.Data.Transfer.Core.Database;
using BELDERIX.IM.Data.Transfer.Core.Enums;
using BELDERIX.IM.Data.Transfer.Core.Extensions;
using BELDERIX.IM.Data.Transfer.Core.Functions;
using BELDERIX.IM.Data.Transfer.Core.Logging;
using BELDERIX.IM.Data.Transfer.Core.Transfer;
using BELDERIX.IM.Data.Transfer.Core.UI;
using BELDERIX.IM.Data.Transfer.Sync.Transfer.Triggers;
using BELDERIX.IM.Data.Transfer.Sync.Database;
using BELDERIX.IM.Data.Transfer.Sync.ObjectRules;
using BELDERIX.IM.Data.Transfer.Sync.Properties;

namespace BELDERIX.IM.Data.Transfer.Sync.Transfer
{
    public class TransferController : ITransferController
    {
        /// <summary>
        /// Performs the feature inserts, updates and deletes for both directions: the bulk insert
        /// into the slave and the single-feature writes to the master during a merge.
        /// </summary>
        internal readonly DatabaseAccessObject dao = new DatabaseAccessObject();

        /// <summary>
        /// Result of the last successful PrepairMerge, with features whose class exists only in the
        /// slave already removed; Merge and Sync read it.
        /// </summary>
        private List<TransferFeature> comparedFeatures;
        /// <summary>
        /// Guards Merge and Sync; true only after a PrepairMerge whose start conditions passed, and
        /// reset to false when a later PrepairMerge fails them.
        /// </summary>
        private bool prepairIsDone;

        private readonly TBConnection masterConnection;

        private readonly TBConnection slaveConnection;

        private readonly Logger logger;

        private readonly IProgressData progressData;

        /// <summary>
        /// Set only by PrepairMerge and passed to ConflictManager.HandleConflicts in
        /// CompareFeatures.
        /// </summary>
        private bool withGUI;

        public TransferController(TBConnection masterTBConnection, TBConnection slaveTBConnection, Logger syncLogger, 
            IProgressData transferProgressData)
        {
            masterConnection = masterTBConnection;
            slaveConnection = slaveTBConnection;
            logger = syncLogger;
            progressData = transferProgressData;
            prepairIsDone = false;
        }
        /// <summary>
        /// Must run before Merge or Sync. ToList fixes the lazily filtered sequence from
        /// CompareFeatures into a list, so the stored features and their later RemoveHistory flags
        /// are the same objects across the whole merge.
        /// </summary>
        public void PrepairMerge(bool withGui = false)
        {
            withGUI = withGui;
            if (! StartConditions.CheckStartConditions(masterConnection, slaveConnection,logger))
            {
                prepairIsDone = false;
                return;
            }
            comparedFeatures=CompareFeatures().ToList();
            prepairIsDone = true;
        }

        /// <summary>
        /// Needs no PrepairMerge. The progress bar runs from 0 to ProgressCalculator.MaxProgress
        /// over the whole operation.
        /// </summary>
        public bool Transfer()
        {
            if (! StartConditions.CheckStartConditions(masterConnection, slaveConnection,logger)) return false;
            progressData.ResetCounters();
            progressData.Minimum = 0;
            progressData.Value = 0;
            progressData.Maximum = ProgressCalculator.MaxProgress;

            // Any exception is logged, rolled back and rethrown by TransferMasterToSlave, so it
            // leaves this method uncaught.
            return TransferMasterToSlave(TransferType.Transfer);
        }

        public bool Merge()
        {
            if (!prepairIsDone) return false;
            if (! StartConditions.CheckStartConditions(masterConnection, slaveConnection,logger)) return false;
            progressData.ResetCounters();
            progressData.Minimum = 0;
            progressData.Value = 0;
            progressData.Maximum = ProgressCalculator.MaxProgress;

            return MergeSlaveToMaster(comparedFeatures, TransferType.Merge);
        }

        /// <summary>
        /// The merge comes first, so the slave's edits reach the master before master data is
        /// copied back. Exceptions, including the one rethrown by TransferMasterToSlave, are caught
        /// and logged as errors, which turns the result into false.
        /// </summary>
        public bool Sync()
        {
            if (!prepairIsDone) return false;
            if (! StartConditions.CheckStartConditions(masterConnection, slaveConnection,logger)) return false;
            progressData.ResetCounters();
            progressData.Minimum = 0;
            progressData.Value = 0;
            progressData.Maximum = ProgressCalculator.MaxProgress;

            try
            {
                // A false merge result, which a single warning is enough to cause, skips the
                // transfer. The transfer's own return value is ignored; the logger decides the
                // result.
                if (MergeSlaveToMaster(comparedFeatures, TransferType.Sync))
                    TransferMasterToSlave(TransferType.Sync);
                else
                    logger.WriteWarning(Resources.TransferController_Transfer_CleanUpFirst);
            }
            catch (Exception ex)
            {
                logger.WriteError(ex.Message);
            }

            return !HasWarningsOrErrors(logger);
        }

        /// <summary>
        /// Order inside the transaction: clean the slave UFIDs, switch off the slave rules, copy
        /// domains (skipped for TransferType.Test), copy feature data and relations, hand the rules
        /// back, rebuild UFIDs and the FID sequence, then commit.
        /// </summary>
        private bool TransferMasterToSlave(TransferType transferType)
        {
            logger.WriteInfoHeader(string.Format(Resources.TransferController_Transfer_InfoHeader,
                masterConnection.Identifier.ShortConnectionString, masterConnection.GetConnectionType(),
                slaveConnection.Identifier.ShortConnectionString,slaveConnection.GetConnectionType()));

            // Only the plain Transfer mode requires an empty slave; Sync copies into a slave that
            // already holds data. SlaveIsEmpty logs the error itself.
            if (transferType == TransferType.Transfer && !SlaveIsEmpty())
            {
                return false;
            }
            using (var transaction = TransactionHelper.BeginTransaction(slaveConnection))
            {
                var controller = new TriggerController();
                var triggerResults = new List<TriggerResult>();

                try
                {
                    CleanupUFID(slaveConnection);

                    // Rules are switched off on the slave, the connection being written to.
                    triggerResults = controller.DisableTriggers(slaveConnection, controller.GetTriggerNames()).ToList();

                    if (transferType != TransferType.Test)
                    {
                        DomainController.TransferDomains(masterConnection, slaveConnection, logger, progressData, transferType);
                        // The domains are written before the feature data that may refer to them.
                        transaction.CommitOnlyFilebased();
                    }

                    TransferDataFromMasterToSlave(transferType, transaction);
                    // Hands the rules back before ResetUFID and the commit. The finally block
                    // hands the same list back again on every path, including after an exception.
                    controller.DisposeTriggerResults(triggerResults);

                    ResetUFID(slaveConnection, logger);

                    logger.WriteCommit();

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    logger.WriteError(ex.Message);
                    logger.WriteRollBack();
                    transaction.Rollback();
                    throw;
                }
                finally
                {
                    controller.DisposeTriggerResults(triggerResults);
                }
            }

            return  !HasWarningsOrErrors(logger);
        }
        

        /// <summary>
        /// A null or empty list counts as success without opening any transaction. Skipped features
        /// are not written, but they still log a warning, so the method returns false even when the
        /// rest commits. For example, with 10 features and 1 marked Skip, 9 are merged and
        /// committed, the result is false, and Sync then skips the transfer.
        /// </summary>
        private bool MergeSlaveToMaster(List<TransferFeature> featureToMerge, TransferType transferType)
        {
            logger.WriteInfoHeader(string.Format(Resources.TransferController_Merge_InfoHeader,
                slaveConnection.Identifier.ShortConnectionString, slaveConnection.GetConnectionType(),
                masterConnection.Identifier.ShortConnectionString, masterConnection.GetConnectionType()));

            if (featureToMerge == null || featureToMerge.Count < 1)
            {
                logger.WriteInfo(Resources.TransferController_Merge_NoFeatures);
                return true;
            }

            // The transaction belongs to the working copy, while the rules are switched off on the
            // main database. Main database writes run in their own transaction.
            using (var transaction = TransactionHelper.BeginTransaction(slaveConnection))
            using (var masterTransaction = TransactionHelper.BeginTransaction(masterConnection))
            {
                var controller = new TriggerController();
                var triggerResults = new List<TriggerResult>();

                try
                {
                    // The rules are switched off on the master because the master is where the
                    // merged features are written.
                    triggerResults = controller.DisableTriggers(masterConnection, controller.GetTriggerNames()).ToList();

                    var featuresReadyToMerge = featureToMerge.Where(item => item.TransferObjectAction != TransferObjectAction.Skip).ToList();

                    MergeDataSlaveToMaster(featuresReadyToMerge, slaveConnection, masterConnection,transferType, transaction);
                    // Runs after the merge so that only features marked RemoveHistory lose their
                    // sync entries. Failed features keep them and show up again in the next
                    // comparison.
                    RemoveSyncFromSlave(featuresReadyToMerge);

                    if (featureToMerge.Any(item => item.TransferObjectAction == TransferObjectAction.Skip))
                    {
                        logger.WriteWarning(Resources.TransferController_Merge_Skip);
                    }

                    logger.WriteCommit();

                    // The master commits before the slave, so the sync entries are only removed
                    // once the master writes have committed.
                    masterTransaction.Commit();
                    transaction.Commit();

                    // Reloads the slave's meta tables after both commits.
                    slaveConnection.LoadMetaTables(false);
                }
                catch (Exception ex)
                {
                    logger.WriteError(ex.Message);
                    logger.WriteRollBack();
                    masterTransaction.Rollback();
                    transaction.Rollback();
                    return false;
                }
                finally
                {
                    controller.DisposeTriggerResults(triggerResults);
                }
            }

            return !HasWarningsOrErrors(logger);
        }       

        /// <summary>
        /// Reads the modified features from the slave's sync table, checks that their feature
        /// classes exist in the master, compares the feature data, lets ConflictManager handle
        /// conflicts (interactively when withGUI is set), and drops features whose class exists
        /// only in the slave. The comparison runs at once, but the returned Where is lazy.
        /// </summary>
        public IEnumerable<TransferFeature> CompareFeatures()
        {
            var syncDao = new SyncTableController();

            var modifiedFeatures = syncDao.GetModifiedFeatures(slaveConnection).ToList();
            var comparer = new FeatureComparer(logger);

            comparer.CheckFeatureClassesInMaster(modifiedFeatures, masterConnection);
            comparer.CompareFeatureData(modifiedFeatures, masterConnection, slaveConnection);

            var conflictManager = new ConflictManager(logger);
            conflictManager.HandleConflicts(modifiedFeatures, withGUI);

            return modifiedFeatures.Where(feature => !feature.FeatureClassOnlyInSlaveExisting);
        }

        private bool SlaveIsEmpty()
        {
            // Looks only at slave classes that are not model classes, whose name also exists in
            // the master and that do not end in "_PROFILE". The slave counts as empty when none of
            // them holds a feature; Any stops at the first feature found.
            bool slaveIsEmpty = !slaveConnection.FeatureClasses.Where(item => !item.IsModelFeatureClass)
                .ToList()
                .Where(item =>
                    masterConnection.FeatureClasses.Contains(item.Name))
                .Where(item => !item.Name.EndsWith("_PROFILE"))
                .SelectMany(item => item.GetFeatures()).Any();
            if (!slaveIsEmpty)
            {
                // This error stays in the logger, so every later HasWarningsOrErrors check on the
                // same logger reports failure.
                logger.WriteError(Resources.TransferController_SlaveIsEmpty_SlaveIsNotEmpty);
            }

            return slaveIsEmpty;
        }

        private static void CleanupUFID(TBConnection connection)
        {
            connection.UFID.Cleanup();
        }

        /// <summary>
        /// Cleans the UFIDs again, calls Restore for each feature class of the connection while
        /// logging its name, then resets the FID sequence. This runs after all data has been
        /// inserted.
        /// </summary>
        private static void ResetUFID(TBConnection connection, Logger log)
        {
            log.WriteInfoHeader(Resources.TransferController_ResetUFID_InfoHeader);
            connection.UFID.Cleanup();
            foreach (FeatureClass featureClass in connection.FeatureClasses)
            {
                log.WriteInfo(string.Format(Resources.TransferController_ResetUFID_RestoreUFID, featureClass.Name));
                connection.UFID.Restore(featureClass);
            }

            connection.ResetFIDSequence();
        }

        /// <summary>
        /// A warning counts as a failure just as an error does.
        /// </summary>
        private static bool HasWarningsOrErrors(Logger logger)
        {
            return logger.HasErrors() || logger.HasWarnings();
        }

        internal void TransferDataFromMasterToSlave(TransferType transferType,ITransaction transaction)
        {

            // Only writable tables are copied. OrderByDescending on a bool puts true first, so
            // topology connection classes come first: classes A (false) and B (true) are copied in
            // the order B, A.
            var masterClasses = masterConnection.FeatureClasses.Where(item => item.IsTable && !item.ReadOnly)
                .OrderByDescending(item => TopologyHelper.IsConnectionFeatureClass(item.Name))
                .ToList();

            var insertFeaturesResult =  dao.InsertFeaturesFromFeatureClasses(slaveConnection, masterClasses, logger,
                 progressData,transferType,transaction);

            // Intermediate commit point between inserting the features and updating the relations.
            transaction.CommitOnlyFilebased();

            var relationHelper = new FeatureRelationHelper(progressData, logger, transferType, transaction);
            // Relations are rewritten only after every class is inserted, using the inserted FIDs
            // and the map of FIDs that changed on insert.
            relationHelper.UpdateRelationsTransferAndImport(slaveConnection.Relations,insertFeaturesResult.InsertedFeaturesFids, 
                                                            insertFeaturesResult.InsertedFeaturesWithChangedFids,insertFeaturesResult.TransferedFeatureClasses);
        }

        internal void MergeDataSlaveToMaster(List<TransferFeature> featureToMerge, TBConnection slaveConnection,
                                            TBConnection masterConnection, TransferType transferType,
                                            ITransaction transaction)
        {
            var updatedFidList = new List<long>();
            var lastFeatureClassName = string.Empty;

            // Conflicted features are left out. Sorting by class name groups each class together,
            // so the class lookup and id-attribute load below run once per class: A, B, A becomes
            // A, A, B and loads A once and B once.
            List<TransferFeature> transferList = featureToMerge.Where(item => !item.IsConflicted)
                                                               .OrderBy(Tf => Tf.FeatureClassName)
                                                               .ToList();

            var idAttrUpdater = new FeatureClassIdAttrUpdater(logger);

            // Matching class ids are loaded only when there is work to do.
            if (transferList.Any())
            {
                idAttrUpdater.LoadMatchingFeatureClassIds(slaveConnection, masterConnection);
            }

            FeatureClass featureClass;
            var progressCalculator = new ProgressCalculator(transferType);

            progressData.TaskName = Resources.Progress_TransferSlaveToMaster;
            progressData.TaskStepName = string.Empty;
            progressData.ResetCounters();
            // One progress step per feature, counting ones that are later skipped or fail.
            progressData.MaxFeatureCounter = transferList.Count();
            progressCalculator.MergeSteps = transferList.Count();

            progressData.Value = progressCalculator.MergeStart;

            foreach (var transferFeature in transferList)
            {
                progressData.Value = progressCalculator.GetNextMergeStep();
                progressData.FeatureCounterSetStep();

                //If we have a topology class or an ignored feature we delete the history.
                if (TopologyHelper.IsTopologyFeatureClass(transferFeature.FeatureClassName) ||
                    transferFeature.TransferObjectAction == TransferObjectAction.Ignore)
                {
                    // No write happens; the sync entry is only marked for removal.
                    transferFeature.RemoveHistory = true;
                    continue;
                }

                // lastFeatureClassName starts empty, so the first feature always loads. The class
                // is taken from the slave here, while the write methods look it up in the master.
                if (transferFeature.FeatureClassName != lastFeatureClassName)
                {
                    lastFeatureClassName = transferFeature.FeatureClassName;
                    featureClass = slaveConnection.FeatureClasses[transferFeature.FeatureClassName];
                    idAttrUpdater.LoadFeatureClassIdAttrNames(featureClass, true);
                }

                // Called once per feature, before its write.
                transaction.ConditionalCommitOnlyFilebased();
                
                //Depending on TransferObjectType different operations are triggered
                switch (transferFeature.TransferType)
                {
                    case TransferObjectType.New:
                    {
                        // A new feature must exist in the slave and not yet in the master.
                        // Otherwise an error is logged and RemoveHistory stays unset, so the sync
                        // entry remains.
                        if (transferFeature.SlaveFeature == null || transferFeature.MasterFeature != null)
                        {
                            logger.WriteError(string.Format(Resources.TransferController_Merge_NewExistingOrMissing,
                                transferFeature.OID, transferFeature.FIDinSlave));
                            continue;
                        }

                        if (!AddNewFeature(transferFeature, updatedFidList, idAttrUpdater))
                        {
                            logger.WriteError(string.Format(Resources.TransferController_Merge_CouldNotAddFeature,
                                transferFeature.OID, transferFeature.FIDinSlave));
                            continue;
                        }

                        transferFeature.RemoveHistory = true;

                        continue;
                    }
                    case TransferObjectType.Modified:
                    {
                        if (transferFeature.SlaveFeature == null)
                        {
                            logger.WriteError(string.Format(Resources.TransferController_Merge_ModifiedMissing,
                                transferFeature.OID, transferFeature.FIDinSlave));
                            continue;
                        }

                        // A modified feature that no longer exists in the master is inserted as
                        // new.
                        if (transferFeature.MasterFeature == null)
                        {
                            if (!AddNewFeature(transferFeature, updatedFidList, idAttrUpdater))
                            {
                                logger.WriteError(string.Format(Resources.TransferController_Merge_CouldNotAddFeature,
                                    transferFeature.OID, transferFeature.FIDinSlave));
                                continue;
                            }

                            transferFeature.RemoveHistory = true;

                            continue;
                        }

                        if (!UpdateFeature(transferFeature, updatedFidList, idAttrUpdater))
                        {
                            logger.WriteError(string.Format(Resources.TransferController_Merge_CouldNotUpdateFeature,
                                transferFeature.OID, transferFeature.FIDinSlave));
                            continue;
                        }

                        transferFeature.RemoveHistory = true;

                        continue;
                    }
                    case TransferObjectType.Deleted:
                    {
                        // Nothing to delete in the master, so this is logged as info only and the
                        // sync entry is removed. Any TransferType other than these three falls out
                        // of the switch with its history kept.
                        if (transferFeature.MasterFeature == null)
                        {
                            logger.WriteInfo(string.Format(Resources.TransferController_Merge_DeleteMissing,
                                transferFeature.FeatureClassCaption, transferFeature.OID));
                            transferFeature.RemoveHistory = true;
                            continue;
                        }

                        if (!DeleteFeature(transferFeature))
                        {
                            logger.WriteError(string.Format(Resources.TransferController_Merge_CouldNotDelete,
                                transferFeature.OID,transferFeature.FIDinSlave));
                            continue;
                        }

                        transferFeature.RemoveHistory = true;

                        continue;
                    }
                }
            }

            var relationHelper = new FeatureRelationHelper(progressData, logger,
                transferType, transaction);

            // Relations are updated after all features are written, for the master FIDs collected
            // in updatedFidList.
            relationHelper.UpdateRelationsMerge(masterConnection, slaveConnection, updatedFidList);
        }

        /// <summary>
        /// add a new feature to the master
        /// </summary>
        private bool AddNewFeature(TransferFeature transferFeature, List<long> updatedFidList,FeatureClassIdAttrUpdater featureClassIdAttrUpdater)
        {
            // A class missing from the master returns false, and the caller logs
            // CouldNotAddFeature.
            FeatureClass featureClass = masterConnection.FeatureClasses[transferFeature.FeatureClassName];
            if (featureClass == null)
            {
                return false;
            }

            // Builds the master feature from the slave feature's data, then passes it through the
            // id-attribute updater loaded for this class.
            var feature= featureClass.CreateFeature(transferFeature.SlaveFeature);
            feature = featureClassIdAttrUpdater.UpdateFeatureClassIdAttrs(feature);
            // The log source names the slave FID and the slave connection.
            var source = string.Format(Resources.Log_FidSource, transferFeature.SlaveFeature.FID,
                transferFeature.SlaveFeature.FeatureClass.Connection.Identifier.ShortConnectionString);

            if (!dao.InsertFeature(feature, featureClass, logger,source))
            {
                return false;
            }

            // Model-class features are left out of updatedFidList, so the relation update after
            // the merge does not process them.
            if (!feature.FeatureClass.IsModelFeatureClass) updatedFidList.Add(feature.FID);

            return true;
        }
        //Update a feature already existing in master
        private bool UpdateFeature(TransferFeature transferFeature, List<long> updatedFidList, FeatureClassIdAttrUpdater featureClassIdAttrUpdater)
        {
            FeatureClass featureClass = masterConnection.FeatureClasses[transferFeature.FeatureClassName];
            if (featureClass == null)
            {
                return false;
            }

            // Passing the master FID makes the update target the existing master row while taking
            // the slave's data.
            var feature = featureClass.CreateFeature(transferFeature.MasterFeature.FID, transferFeature.SlaveFeature);
            feature = featureClassIdAttrUpdater.UpdateFeatureClassIdAttrs(feature);
            var source = string.Format(Resources.Log_FidSource, transferFeature.SlaveFeature.FID,
                transferFeature.SlaveFeature.FeatureClass.Connection.Identifier.ShortConnectionString);

            if (!dao.UpdateFeature(feature, featureClass, logger,source))
            {
                return false;
            }

            // The Contains check keeps a master FID from being listed twice when several slave
            // features update it.
            if (!updatedFidList.Contains(transferFeature.MasterFeature.FID) && !feature.FeatureClass.IsModelFeatureClass)
                updatedFidList.Add(transferFeature.MasterFeature.FID);
            return true;
        }
        //Delete a feature from the master
        private bool DeleteFeature(TransferFeature transferFeature)
        {
            FeatureClass featureClass = masterConnection.FeatureClasses[transferFeature.FeatureClassName];
            if (featureClass==null)
            {
                return false;
            }

            // Deletes the master's copy of the feature; false makes the caller log CouldNotDelete.
            if (!dao.DeleteFeature(transferFeature.MasterFeature, featureClass, logger))
            {
                return false;
            }

            return true;
        }

        private void RemoveSyncFromSlave(List<TransferFeature> featureToMerge)
        {
            var syncDao = new SyncTableController();

            // Entries are removed by slave FID, and only for features marked RemoveHistory.
            foreach (var item in featureToMerge.Where(item => item.RemoveHistory))
            {
                syncDao.DeleteEntry(slaveConnection, item.FIDinSlave);
            }
        }

    }
}
