using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using BELDERIX.IM.API.Jobs;

namespace BELDERIX.IM.API.Functions
{
    /// <summary>
    /// Finds the objects of the active document, for the fly-ins that search by FID.
    /// </summary>
    public class MapObjects
    {
        /// <summary>
        /// The feature with the FID given as text (FIDs are unique in a document), or null when the
        /// text is no number or no feature has that FID.
        /// </summary>
        public Feature SearchFeature(string fid)
        {
            var document = Autodesk.Map.IM.Forms.Application.Active?.ActiveDocument;
            if (document == null || !long.TryParse(fid?.Trim(), out long value))
            {
                return null;
            }
            return document.Connection.FeatureClasses.GetFeatureClassWithFID(value)?.GetFeature(value);
        }

        /// <summary>
        /// The changes of the feature in the document's jobs, oldest first: the rows of its feature
        /// class's history (the versioned table's TABLE_HIST view, with the version workspace,
        /// operation I/U/D, user and time of each change) whose workspace is that of a job
        /// (TB_JOB_VERSION). Empty when no feature has that FID or its class keeps no history.
        /// </summary>
        public IEnumerable<JobHistoryObject> GetJobHistory(long fid, TBConnection connection)
        {
            var featureClass = connection.FeatureClasses.GetFeatureClassWithFID(fid);
            var result = new List<JobHistoryObject>();
            if (featureClass == null || !connection.ExistsTable(featureClass.Name + "_HIST"))
            {
                return result;
            }
            using (Command command = connection.CreateCommand())
            {
                command.CommandText = "select j.NAME, h.WM_OPTYPE, h.WM_USERNAME, h.WM_CREATETIME from " + featureClass.Name + "_HIST h"
                    + " join TB_JOB_VERSION v on v.WORKSPACE = h.WM_WORKSPACE join TB_JOB j on j.ID = v.JOB_ID"
                    + " where h.FID = :fid order by h.WM_CREATETIME";
                command.Parameters.Add(new DataParameter("fid", DbDataType.Int64, fid, System.Data.ParameterDirection.Input));
                using (DataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var operation = reader.GetString(1);
                        result.Add(new JobHistoryObject
                        {
                            JobName = reader.GetString(0),
                            JobOperation = operation == "I" ? JobOperation.Insert : operation == "D" ? JobOperation.Delete : JobOperation.Update,
                            JobUser = reader.GetString(2),
                            Date = reader.GetDateTime(3)
                        });
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The attribute feature of a utility's geometry feature (the one its FID_ATTR names), else
        /// the feature itself.
        /// </summary>
        public Feature FindAttrFromGeomObject(Feature feature)
        {
            var reference = feature?.Attributes["FID_ATTR"];
            if (reference == null || reference.IsDBNull)
            {
                return feature;
            }
            return feature.FeatureClass.Connection.FeatureClasses.GetFeatureClassWithFID(reference.ValueLong)?.GetFeature(reference.ValueLong);
        }
    }
}
