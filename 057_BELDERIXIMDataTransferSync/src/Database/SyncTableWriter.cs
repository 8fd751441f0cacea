/*
 * Reads and writes the sync-tracking entries kept through SynchroModel on a connection. The write
 * methods pass straight to SynchroModel. On any exception they show its message in a message box
 * instead of throwing, so callers cannot tell success from failure. The read methods are lazy
 * iterators that query the entries only when enumerated. Each entry's feature class is resolved on
 * the given connection and the live feature is looked up. Everything is wrapped in a
 * TransferFeature, and entries whose class is not in the connection are skipped.
 */
using Autodesk.Map.IM.Data;
using BELDERIX.IM.Data.Transfer.Core.Enums;
using BELDERIX.IM.Data.Transfer.Core.Extensions;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.Data.Transfer.Core.Transfer;
using BELDERIX.IM.Data.Transfer.Sync.Properties;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BELDERIX.IM.Data.Transfer.Sync.Database
{
    internal class SyncTableWriter
    {
        internal void InsertEntry(TBConnection conn, Feature feature, string oid, TransferObjectType type, string hash)
        {
            try
            {
                SynchroModel.InsertEntry(conn, feature, oid, type, hash);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        internal void DeleteEntry(TBConnection conn, long fid)
        {
            try
            {
                SynchroModel.DeleteAllEntriesFromOIDAndFID(conn, fid);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        internal void DeleteAllEntries(TBConnection conn)
        {
            try
            {
                SynchroModel.DeleteAllEntries(conn);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        internal void DeleteAllEntriesOfFeatureClass(TBConnection conn, long featureClassId)
        {
            try
            {
                SynchroModel.DeleteAllEntriesOfFeatureClass(conn, featureClassId);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Yields at most one change per OID: the first entry for an OID wins, and later ones are
        /// logged as duplicates and skipped. Being an iterator, it reads the entries and logs
        /// warnings only when enumerated, and again on every enumeration.
        /// </summary>
        internal IEnumerable<TransferFeature> GetModifiedFeatures(TBConnection slaveConnection)
        {
            List<string> oidList = new List<string>();

            ILog log = LogManager.GetLogger(this.GetType());

            foreach (SynchroModel synchroModel in SynchroModel.GetEntries(slaveConnection))
            {
                FeatureClass featureClass;
                if (!slaveConnection.FeatureClasses.TryGet(synchroModel.FEATURE_CLASS_ID, out featureClass))
                    continue;

                Feature slaveFeature = featureClass.GetFeature(synchroModel.FID);

                // A Deleted entry's feature is gone, and the merge logs a New one with no feature.
                // Any other type with no feature is logged and dropped.
                if (slaveFeature == null && synchroModel.TYPE != (long)TransferObjectType.New && synchroModel.TYPE != (long)TransferObjectType.Deleted)
                {
                    log.Warn(string.Format(Resources.SyncTableWritter_MissingInDeleted, synchroModel.FID, synchroModel.FEATURE_OID));
                    continue;
                }

                // A stored OID is used as is, so a Deleted entry that has one still comes through.
                // A New or Deleted entry with no stored OID and no feature matching its FID gets
                // an empty OID and is dropped here without a warning.
                string oid = GetOID(featureClass, synchroModel.FEATURE_OID, synchroModel.FID);
                if (string.IsNullOrEmpty(oid))
                    continue;

                if (oidList.Contains(oid))
                {
                    log.Warn(string.Format(Resources.SyncTableWritter_OidDublicated, synchroModel.FEATURE_OID));
                    continue;
                }

                oidList.Add(oid);

                yield return new TransferFeature(oid, synchroModel.FID, synchroModel.HASH_ORIGINAL,
                (TransferObjectType)synchroModel.TYPE)
                {
                    FeatureClassName = featureClass.Name,
                    FeatureClassCaption = featureClass.Caption,
                    SlaveFeature = slaveFeature
                };
            }
        }

        /// <summary>
        /// Enumerates every entry to count them; true when there is at least one.
        /// </summary>
        internal bool Any(TBConnection conn)
        {
            return SynchroModel.GetEntries(conn).Count() > 0;
        }

        /// <summary>
        /// Returns the stored OID when it has text. Otherwise it scans every feature of the class
        /// for the matching FID and returns that feature's OID, or an empty string when none
        /// matches.
        /// </summary>
        private string GetOID(FeatureClass featureClass, string oid, long fid)
        {
            if (!string.IsNullOrEmpty(oid))
                return oid;

            Feature feature = featureClass.GetFeatures().FirstOrDefault(item => item.FID == fid);

            if (feature != null)
                return feature.GetOID();

            return string.Empty;
        }

        /// <summary>
        /// A null connection or empty OID gives an empty sequence. Unlike GetModifiedFeatures, this
        /// does not remove duplicate entries and leaves FeatureClassCaption unset.
        /// </summary>
        internal IEnumerable<TransferFeature> GetFeaturesByOID(TBConnection conn, string featureOID)
        {
            if (conn != null)
            {
                if (string.IsNullOrEmpty(featureOID))
                    yield break;

                foreach (SynchroModel synchroModel in SynchroModel.GetEntries(conn).Where(item => item.FEATURE_OID == featureOID))
                {
                    string oid = synchroModel.FEATURE_OID;
                    long fid = synchroModel.FID;
                    long fc = synchroModel.FEATURE_CLASS_ID;
                    TransferObjectType type = (TransferObjectType)synchroModel.TYPE;
                    string hash = synchroModel.HASH_ORIGINAL;

                    // An entry whose class is not in the connection is skipped, as GetModifiedFeatures
                    // skips it.
                    FeatureClass slaveFeatureClass;
                    if (!conn.FeatureClasses.TryGet(fc, out slaveFeatureClass))
                        continue;
                    // The feature is found by comparing the OID of each feature in the class, so
                    // SlaveFeature is null when no live feature carries this OID.
                    Feature slaveFeature = slaveFeatureClass.GetFeatures().FirstOrDefault(item => item.GetOID().Equals(oid));

                    TransferFeature feature = new TransferFeature(oid, fid, hash, type)
                    {
                        SlaveFeature = slaveFeature,
                        FeatureClassName = slaveFeatureClass.Name
                    };

                    yield return feature;
                }
            }
        }

        /// <summary>
        /// Does the same as GetFeaturesByOID but filters the entries by FID, and looks the feature
        /// up by that FID, so an entry with no stored OID finds its feature too.
        /// </summary>
        internal IEnumerable<TransferFeature> GetFeaturesByFID(TBConnection conn, long featureFid)
        {
            if (conn != null)
            {
                foreach (SynchroModel synchroModel in SynchroModel.GetEntries(conn).Where(item => item.FID == featureFid))
                {
                    string oid = synchroModel.FEATURE_OID;
                    long fid = synchroModel.FID;
                    long fc = synchroModel.FEATURE_CLASS_ID;
                    TransferObjectType type = (TransferObjectType)synchroModel.TYPE;
                    string hash = synchroModel.HASH_ORIGINAL;

                    FeatureClass slaveFeatureClass;
                    if (!conn.FeatureClasses.TryGet(fc, out slaveFeatureClass))
                        continue;
                    // GetFeature can return null, as the check in GetModifiedFeatures shows, so
                    // SlaveFeature may be null here.
                    Feature slaveFeature = slaveFeatureClass.GetFeature(fid);

                    TransferFeature feature = new TransferFeature(oid, fid, hash, type)
                    {
                        SlaveFeature = slaveFeature,
                        FeatureClassName = slaveFeatureClass.Name
                    };

                    yield return feature;
                }
            }
        }
    }
}
