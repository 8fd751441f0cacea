/*
 * Decides, for each feature being transferred from a slave working copy to a master working copy,
 * whether it conflicts with the master, and gathers attribute-level differences for the ones that
 * do. CompareFeatureData looks up each feature's master counterpart by OID and chooses the outcome
 * from its TransferType. For updates and deletes it compares the stored slave hash with MD5 hashes
 * of the master feature converted into the slave's class, first as is and then with its geometry
 * rounded. The rounding precision per class comes from a GEOM rule on the master, or else 3.
 * CompareDetails reads IsConflicted, MasterFeature and SlaveFeature, so it must run after
 * CompareFeatureData.
 */
using System.Collections.Generic;
using System.Linq;
using BELDERIX.IM.API.Comparison;
using BELDERIX.API.Core.Comparison;
using BELDERIX.IM.Data.Transfer.Core.Logging;
using BELDERIX.IM.Data.Transfer.Core.Extensions;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.Data.Transfer.Core.Enums;
using System;

namespace BELDERIX.IM.Data.Transfer.Sync.Transfer
{
    using Autodesk.Map.IM.Data;
    using Core.Transfer;
    using Crypt;
    using Properties;

    /// <summary>
    ///     Compares Features of two different Connections
    /// </summary>
    internal class FeatureComparer
    {
        /// <summary>
        ///     Contains the round value which is used when no geometry rule defines one
        /// </summary>
        private const int DefaultRoundValue = 3;

        /// <summary>
        /// Used only to report a feature whose class cannot be found in the master during
        /// CompareFeatureData.
        /// </summary>
        private readonly Logger logger;

        internal FeatureComparer(Logger logger)
        {
            this.logger = logger;
        }

        /// <summary>
        ///     Checks all features which are not in the Master, but just existing locally
        /// </summary>
        /// <param name="transferFeatures">List of features</param>
        /// <param name="masterConnection">Not updated master Working Copy Connection</param>
        internal void CheckFeatureClassesInMaster(List<TransferFeature> transferFeatures, TBConnection masterConnection)
        {
            foreach (TransferFeature transferFeature in transferFeatures)
            {
                // The match is by class name only; features whose class is absent from the master
                // are left unchanged.
                if (masterConnection.FeatureClasses.Contains(transferFeature.FeatureClassName))
                {
                    transferFeature.SetNotOnlyInSlave();
                }
            }
        }
        /// <summary>
        ///     Method for comparing data of two different connections
        /// </summary>
        /// <param name="transferFeatures">List of features</param>
        /// <param name="masterConnection">Not updated master Working Copy Connection</param>
        /// <param name="slaveConnection">Updated slave Working Copy Connection</param>
        internal void CompareFeatureData(List<TransferFeature> transferFeatures, TBConnection masterConnection, TBConnection slaveConnection)
        {
            // Built once per call from every master class and reused for every feature, so rule
            // lookup is not repeated inside the loop.
            Dictionary<string, int> roundDictionary = GetRoundDictionary(masterConnection);
            foreach (TransferFeature transferFeature in transferFeatures)
            {
                // Such a feature has no master class to compare against, so its outcome fields
                // stay as they are.
                if (transferFeature.FeatureClassOnlyInSlaveExisting)
                {
                    continue;
                }
                FeatureClass masterFeatureClass = masterConnection.FeatureClasses[transferFeature.FeatureClassName];
                // A null result means the master has no class of that name even though the feature
                // was not flagged as slave-only.
                if (masterFeatureClass == null)
                {
                    this.logger.WriteError(string.Format(Resources.DatabaseAccessObject_Log_FCNotInMaster, transferFeature.FeatureClassName, transferFeature.OID));
                    // Returning here stops the loop, so features later in the list get no outcome
                    // set in this call.
                    return;
                }
                // A TransferType other than Add, Update or Delete matches no case, and the
                // feature's fields stay unchanged.
                switch (transferFeature.TransferType)
                {
                    case TransferObjectType.Add:
                        // An added feature has no master counterpart to clash with, so it never
                        // conflicts.
                        transferFeature.TransferObjectAction = TransferObjectAction.NoConflict;
                        transferFeature.MasterFeature = null;
                        transferFeature.IsConflicted = default;
                        continue;

                    case TransferObjectType.Update:
                        // An update whose master feature is gone is a conflict with a null
                        // MasterFeature, which CompareDetails then reports as deleted in the
                        // master.
                        Feature masterFeature = GetMasterFeature(masterFeatureClass, transferFeature.OID);
                        if (masterFeature == null)
                        {
                            transferFeature.TransferObjectAction = TransferObjectAction.Conflict;
                            transferFeature.MasterFeature = null;
                            transferFeature.IsConflicted = true;
                            continue;
                        }
                        // Conflict needs both a master change since the stored hash and a master
                        // state that differs from the slave's current one.
                        if (IsFeatureModifiedInMasterAndNotEqual(slaveConnection, transferFeature.SlaveFeature, masterFeature, transferFeature.HashCode, roundDictionary))
                        {
                            transferFeature.TransferObjectAction = TransferObjectAction.Conflict;
                            transferFeature.MasterFeature = masterFeature;
                            transferFeature.IsConflicted = true;
                            continue;
                        }
                        transferFeature.TransferObjectAction = TransferObjectAction.NoConflict;
                        transferFeature.MasterFeature = masterFeature;
                        transferFeature.IsConflicted = default;
                        continue;

                    case TransferObjectType.Delete:
                        Feature deletedFeature = GetMasterFeature(masterFeatureClass, transferFeature.OID);
                        // Already absent in the master, so the delete cannot clash and
                        // RemoveHistory is set.
                        if (deletedFeature == null)
                        {
                            transferFeature.TransferObjectAction = TransferObjectAction.NoConflict;
                            transferFeature.MasterFeature = null;
                            transferFeature.IsConflicted = default;
                            transferFeature.RemoveHistory = true;
                            continue;
                        }
                        //// Check if master Feature is modified
                        if (IsFeatureModifiedInMaster(slaveConnection, deletedFeature, transferFeature.HashCode, roundDictionary))
                        {
                            // The slave side is deleted, so only a master change since the stored
                            // hash counts as a conflict here.
                            transferFeature.TransferObjectAction = TransferObjectAction.Conflict;
                            transferFeature.MasterFeature = deletedFeature;
                            transferFeature.IsConflicted = true;
                            continue;
                        }
                        transferFeature.TransferObjectAction = TransferObjectAction.NoConflict;
                        transferFeature.MasterFeature = deletedFeature;
                        transferFeature.IsConflicted = default;
                        continue;
                }
            }
        }
        private Feature GetMasterFeature(FeatureClass masterFeatureClass, string oid)
        {
            // Scans every feature of the class on each call, skipping features with an empty OID,
            // and returns the first OID match or null; n transfer features in one class mean n
            // full scans.
            return masterFeatureClass.GetFeatures().Where(item => !item.GetOID().Equals(string.Empty)).FirstOrDefault(item => item.GetOID().Equals(oid));
        }
        /// <summary>
        /// Converts the master feature into the slave's class via CreateFeature so that its hash is
        /// built the same way as the stored slave hash. If the raw hash matches, nothing changed.
        /// Otherwise the geometry is rounded and the feature rehashed, so differences that vanish
        /// at the rounding precision do not count as modifications.
        /// </summary>
        private bool IsFeatureModifiedInMaster(TBConnection slaveConnection, Feature masterFeature, string hashSlaveFeature, Dictionary<string, int> roundDictionary)
        {
            TBConnection masterConnection = masterFeature.FeatureClass.Connection;
            Feature convertedMasterFeature = slaveConnection.FeatureClasses[masterFeature.FeatureClass.Name].CreateFeature(masterFeature);
            string masterFeatureHashRaw = MD5HashGenerator.CreateMD5Hash(convertedMasterFeature.CreateHashString(masterConnection));
            //// Features are equal
            if (hashSlaveFeature.Equals(masterFeatureHashRaw, StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }
            // Rounding acts on the converted feature, so the next hash reflects the rounded
            // coordinates.
            RoundGeom(roundDictionary, convertedMasterFeature);
            string masterFeatureHash = MD5HashGenerator.CreateMD5Hash(convertedMasterFeature.CreateHashString(masterConnection));
            return !hashSlaveFeature.Equals(masterFeatureHash, StringComparison.InvariantCultureIgnoreCase);
        }
        /// <summary>
        /// Works like IsFeatureModifiedInMaster but adds a check against the slave feature's
        /// current state. Example: stored hash A, master now hashes to B, and the slave now also
        /// hashes to B, so both sides made the same change and the result is false.
        /// </summary>
        private bool IsFeatureModifiedInMasterAndNotEqual(TBConnection slaveConnection, Feature slaveFeature,
            Feature masterFeature, string hashSlaveFeature, Dictionary<string, int> roundDictionary)
        {
            TBConnection masterConnection = masterFeature.FeatureClass.Connection;
            Feature convertedMasterFeature = slaveConnection.FeatureClasses[masterFeature.FeatureClass.Name].CreateFeature(masterFeature);
            string masterFeatureHashRaw = MD5HashGenerator.CreateMD5Hash(convertedMasterFeature.CreateHashString(masterConnection));
            //// Features are equal
            if (hashSlaveFeature.Equals(masterFeatureHashRaw, StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }
            // The slave hash is built with the slave connection, while the master hash uses the
            // master connection.
            if (MD5HashGenerator.CreateMD5Hash(slaveFeature.CreateHashString(slaveConnection)).Equals(masterFeatureHashRaw, StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }
            RoundGeom(roundDictionary, convertedMasterFeature);
            string masterFeatureHash = MD5HashGenerator.CreateMD5Hash(convertedMasterFeature.CreateHashString(masterConnection));
            return !hashSlaveFeature.Equals(masterFeatureHash, StringComparison.InvariantCultureIgnoreCase);
        }
        /// <summary>
        ///     Compares the features and create a list of them, only if they are not equal
        /// </summary>
        /// <param name="transferFeatures">List of features</param>
        internal void CompareDetails(List<TransferFeature> transferFeatures)
        {
            foreach (TransferFeature transferFeature in transferFeatures)
            {
                // Only features marked conflicted by CompareFeatureData get details. Changes is
                // appended to, so calling this twice on the same list adds the details twice.
                if (transferFeature.IsConflicted)
                {
                    transferFeature.Changes.AddRange(GetConflictFeatureDetails(transferFeature.OID, transferFeature.MasterFeature, transferFeature.SlaveFeature).ToList());
                }
            }
        }

        /// <summary>
        ///     Compares every attribute of two different features; on master existing and on slave existing
        ///     Create for every different attribute an own detail
        /// </summary>
        /// <param name="OID">OID of feature</param>
        /// <param name="masterFeature">Master feature form master connection</param>
        /// <param name="slaveFeature">Slave feature form slave connection</param>
        /// <returns>Enumerable of Conflict Feature Details</returns>
        private IEnumerable<ConflictFeatureDetail> GetConflictFeatureDetails(string OID, Feature masterFeature, Feature slaveFeature)
        {
            //// One of them is null
            if (masterFeature == null || slaveFeature == null)
            {
                // With either side missing there are no attributes to compare, so one placeholder
                // detail is produced. The literal text marks the side that still exists, and the
                // resource text marks the side that is missing.
                yield return new ConflictFeatureDetail
                {
                    OID = OID,
                    MasterValue = masterFeature == null ? Resources.FeatureComparer_GetConflictFeatureDetails_FeatureWasDeletedInMaster : "MasterFeature",
                    SlaveValue = slaveFeature == null ? Resources.FeatureComparer_GetConflictFeatureDetails_FeatureWasDeletedInSlave : "SlaveFeature",
                };
            }
            else
            {
                // The slave's attribute names define which attributes are compared. Each child
                // result that is not equal becomes one detail holding the ValueString of the
                // master value and of the slave value, read through casts to DiffResult and
                // Attribute.
                DiffResult masterDiff = new DiffMapAttributesComparer(slaveFeature.Attributes.Select(item => item.Name)).Diff(DiffContext.CreateDefault(), masterFeature.Attributes, slaveFeature.Attributes, typeof(Feature), null);
                foreach (IDiffResult attributeResult in masterDiff.ChildResults.Where(child => !child.AreEqual))
                {
                    yield return new ConflictFeatureDetail
                    {
                        OID = OID,
                        MasterValue = ((Attribute)((DiffResult)attributeResult).First).ValueString,
                        SlaveValue = ((Attribute)((DiffResult)attributeResult).Second).ValueString,
                    };
                }
            }
        }
        /// <summary>
        /// Rounds in place using the precision stored for the feature's class, or DefaultRoundValue
        /// when the class has no entry.
        /// </summary>
        private void RoundGeom(Dictionary<string, int> roundDictionary, Feature convertedOraFeature)
        {
            // A null feature or geometry leaves nothing to round.
            if (convertedOraFeature?.Geometry == null)
            {
                return;
            }
            if (roundDictionary.TryGetValue(convertedOraFeature.FeatureClass.Name, out int value))
            {
                convertedOraFeature.Geometry.RoundGeometry(value);
                return;
            }
            convertedOraFeature.Geometry.RoundGeometry(DefaultRoundValue);
        }
        private Dictionary<string, int> GetRoundDictionary(TBConnection masterConnection)
        {
            Dictionary<string, int> roundDictionary = new Dictionary<string, int>();
            foreach (FeatureClass masterFeatureClass in masterConnection.FeatureClasses)
            {
                // Only the first rule whose RuleDef ExecuteColumn equals "GEOM" exactly counts; a
                // null rule or RuleDef is treated as an empty column name and never matches.
                RuleBase masterRule = masterFeatureClass.RuleBases.FirstOrDefault(item => string.Equals(item?.RuleDef?.ExecuteColumn ?? string.Empty, "GEOM"));
                // Classes without such a rule get no entry and fall back to DefaultRoundValue in
                // RoundGeom.
                if (masterRule != null)
                {
                    try
                    {
                        // The first rule parameter is the precision; a parameter of "2" gives 2
                        // decimals.
                        int roundValue = int.Parse(masterRule.Parameters.First());
                        roundDictionary.Add(masterFeatureClass.Name, roundValue);
                    }
                    catch
                    {
                        // A missing or non-numeric first parameter makes First or int.Parse throw,
                        // and the class then gets DefaultRoundValue, which is 3.
                        roundDictionary.Add(masterFeatureClass.Name, DefaultRoundValue);
                    }
                }
            }
            return roundDictionary;
        }
    }
}
