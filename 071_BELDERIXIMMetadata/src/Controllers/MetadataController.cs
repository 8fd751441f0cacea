using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Settings;
using BELDERIX.IM.Metadata.DbTables;
using BELDERIX.IM.Metadata.Events;
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.IM.Metadata.Controllers
{
    public class MetadataController
    {

        /// <summary>
        /// Static, so every controller instance raises the same event and handlers on one document
        /// hear changes made through any instance.
        /// </summary>
        internal static event FeatureChangeEventHandler SelectedMetadataChanged;
        /// <summary>
        /// Stored in the document settings to mean that no metadata record is active.
        /// </summary>
        internal static long MetadataInactiveFid
        {
            get { return -1; }
        }

        private TBConnection connection;
        private string settingsTheme = "BELDERIX.IM.METADATA";
        private string settingsKey = "ACTIVEMETADATAFID";

        public MetadataController(TBConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// Gets the active metadata FID stored in the document settings.
        /// If no valid FID is stored, MetadataInactiveFid is returned.
        /// </summary>
        internal long GetActiveMetadataFid(SettingsBase settings)
        {
            // Falls back to the inactive value when the document has no value stored.
            return settings.ReadInt64(settingsTheme, settingsKey, Dependency.Document, MetadataInactiveFid);
        }

        /// <summary>
        /// Gets the active metadata feature stored in the document settings.
        /// If no valid feature is stored, null is returned.
        /// </summary>
        internal Feature GetActiveMetadataFeature(SettingsBase settings)
        {
            long fid = GetActiveMetadataFid(settings);
            // Skips the lookup for the inactive value, so callers get null and not a lookup of FID
            // -1.
            if (fid.Equals(MetadataInactiveFid))
                return null;
            else return connection.FeatureClasses["GB_MD_INFO"].GetFeature(fid);
        }

        /// <summary>
        /// Returns a FeatureList with all MetadataInfo entries. Filters only for metadata which is currently set to active 
        /// if activeOnly = true.
        /// </summary>
        /// <param name="activeOnly">If set to false, also inactive metadata will be returned (not visible in document)</param>
        /// <returns>FeatureList with all metadata features</returns>
        public FeatureList GetMetadataFeatures(bool activeOnly = true)
        {
            // "1=1" matches every row, so without activeOnly inactive records are returned as
            // well.
            string where = "1=1";
            if (activeOnly)
            {
                where = "ACTIVE = 1";
            }
            return connection.FeatureClasses["GB_MD_INFO"].GetFeatures(where);
        }

        /// <summary>
        /// Returns a FeatureList with all MetadataObject entries.
        /// </summary>
        /// <returns>FeatureList with all metadataObject features</returns>
        public FeatureList GetMetadataObjectFeatures()
        {
            string where = "1=1";
            return connection.FeatureClasses["GB_MD_OBJECT"].GetFeatures(where);
        }

        /// <summary>
        /// Removes the given metadataObject Features
        /// </summary>
        /// <param name="metadataObjectFids"></param>
        /// <returns>DeletedCount after the operation</returns>
        public int DeleteMetadataObjectFeatures(IEnumerable<long> metadataObjectFids)
        {
            return connection.FeatureClasses["GB_MD_OBJECT"].DeleteFeatures(metadataObjectFids);
        }

        /// <summary>
        /// Sets the given metadata FID to active. Existing values are overwritten. If metadata changes are stored for the selected
        /// feature, these will be highlighted on the map.
        /// </summary>
        /// <param name="activeMetadataFid">The fid which shoud be stored as active metatdata fid</param>
        internal void SetActiveMetadataFid(long activeMetadataFid, SettingsBase settings)
        {
            settings.Write(settingsTheme, settingsKey, Dependency.Document, activeMetadataFid);
            if (SelectedMetadataChanged != null)
            {
                // The feature is fetched only when someone listens, so nothing is read from the
                // database when there are no handlers.
                Feature activeMetadataFeature = this.connection.FeatureClasses["GB_MD_INFO"].GetFeature(activeMetadataFid);
                SelectedMetadataChanged(this, new FeatureChangeEventArgs() { Feature = activeMetadataFeature });
            }
        }

        /// <summary>
        /// Sets the given metadata feature to active. Existing values are overwritten. If metadata changes are stored for the selected
        /// feature, these will be highlighted on the map.
        /// </summary>
        /// <param name="activeMetadataFeature"></param>
        internal void SetActiveMetadataFeature(Feature activeMetadataFeature, SettingsBase settings)
        {
            // The feature must not be null, because its FID is read before anything else.
            settings.Write(settingsTheme, settingsKey, Dependency.Document, activeMetadataFeature.FID);
            if (SelectedMetadataChanged != null)
            {
                SelectedMetadataChanged(this, new FeatureChangeEventArgs() { Feature = activeMetadataFeature });
            }
        }

        /// <summary>
        /// Marks (removes) the metadata as active. No more objects will be highlighted until another metadata item is marked 
        /// as active.
        /// </summary>
        internal void DeactivateMetadataFeature(SettingsBase settings)
        {
            // Also raises the event through SetActiveMetadataFid, so listeners are told twice:
            // first with the lookup of FID -1 and then with a null feature.
            SetActiveMetadataFid(MetadataInactiveFid, settings);
            if (SelectedMetadataChanged != null)
            {
                SelectedMetadataChanged(this, new FeatureChangeEventArgs() { Feature = null });
            }
        }

        /// <summary>
        /// Adds metadata information to the metadataObject table in the database
        /// </summary>
        /// <param name="objectFid">The FID of the selected feature</param>
        /// <param name="metadataFid">The FID of the GB_MD_INFO entry</param>
        internal void AddObjectToMetadata(long objectFid, long metadataFid)
        {
            FeatureClass metadataObject = connection.FeatureClasses["GB_MD_OBJECT"];
            // Both values are long, so putting them straight into the where clause keeps it
            // numeric.
            string where = $"FID_FEATURE = {objectFid} " + $"and FID_METADATA_INFO = {metadataFid}";
            // Adding the same object and metadata pair twice does nothing, so each link is stored
            // only once.
            if (metadataObject.GetFeatureCount(where) > 0)
            {
                return;
            }
            Feature feature = metadataObject.CreateFeature();
            feature.Attributes["FID_FEATURE"].Value = objectFid;
            feature.Attributes["FID_METADATA_INFO"].Value = metadataFid;
            metadataObject.InsertFeature(ref feature);
        }

        /// <summary>
        /// Removes the given feature from the metadate database.
        /// </summary>
        /// <param name="objectFid"></param>
        internal void RemoveObjectFromMetadata(long objectFid)
        {
            FeatureClass metadataObject = connection.FeatureClasses["GB_MD_OBJECT"];
            // Removes the object's links to every metadata record, not only to the active one.
            string where = $"FID_FEATURE = {objectFid}";
            metadataObject.DeleteFeatures(where);
        }

        /// <summary>
        /// Returns a dictionary with the FeatureClass as key and a list of FIDs as the value for all the FIDs 
        /// from the GB_MD_OBJECT table where the FID_METADATA_INFO is the given fidMetadata.
        /// </summary>
        /// <param name="fidMetadata"></param>
        /// <returns></returns>
        internal IDictionary<FeatureClass, ICollection<long>> GetMetadataObjectFids(long fidMetadata)
        {
            string where = $"FID_METADATA_INFO = {fidMetadata}";
            FeatureList mdObjects = connection.FeatureClasses["GB_MD_OBJECT"].GetFeatures(false, where);

            // A null or empty result gives an empty dictionary, so callers never receive null.
            if ((mdObjects == null) || (mdObjects.Count == 0))
                return new Dictionary<FeatureClass, ICollection<long>>();

            List<long> metadataObjectsFids = mdObjects.Select(elem => elem.Attributes["FID_FEATURE"].ValueLong).ToList();
            return connection.FeatureClasses.GetFeatureClassesWithFIDs(metadataObjectsFids);
        }

        /// <summary>
        /// Returns a list with the metadatenabled FeatureClasses from the database
        /// </summary>
        /// <returns></returns>
        internal List<FeatureClass> GetMetadataEnabledFeatureClasses()
        {
            List<FeatureClass> metadataEnabledFeatureClasses = new List<FeatureClass>();
            List<MdSettings> mdActiveSettings = MdSettings.GetAll(connection);
            foreach (MdSettings item in mdActiveSettings)
            {
                // Looked up by id, so a setting whose class no longer exists is passed to the
                // connection as it stands.
                metadataEnabledFeatureClasses.Add(connection.FeatureClasses[item.FeatureClassId]);
            }
            return metadataEnabledFeatureClasses;
        }

        /// <summary>
        /// Unlike the method above, this returns the stored ids without resolving them to feature
        /// classes.
        /// </summary>
        internal List<long> GetMetadataEnabledFeatureClassIds()
        {
            List<long> metadataEnabledFeatureClasses = new List<long>();
            List<MdSettings> mdActiveSettings = MdSettings.GetAll(connection);
            foreach (MdSettings item in mdActiveSettings)
            {
                {
                    metadataEnabledFeatureClasses.Add(item.FeatureClassId);
                }
            }
            return metadataEnabledFeatureClasses;
        }
    }
}
