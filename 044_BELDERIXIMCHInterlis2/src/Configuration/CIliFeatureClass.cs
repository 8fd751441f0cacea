/*
 * Snapshots a FeatureClass's settings (activity, geometry dimension, spatial mask, tolerance and
 * coordinate system) into public fields that can be held apart from the live object.
 */
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.Interlis2.Configuration
{
    public class CIliFeatureClass
    {
        public long F_CLASS_ID;
        public bool ACTIVE;
        public string CAPTION;
        public int DIMENSION;
        public string F_CLASS_NAME;
        public FeatureClassType F_CLASS_TYPE;
        public bool READ_ONLY;
        public string SPATIAL_RELATE;
        public long SRID;
        public bool TABLE_DOES_NOT_EXIST;
        public double TOLERANCE;
        public long TOPIC_ID;
        public string TOPIC_NAME;

        public CIliFeatureClass()
        {
        }

        public CIliFeatureClass(FeatureClass fc)
        {
            Create(fc);
        }

        private void Create(FeatureClass fc)
        {
            F_CLASS_ID = fc.ID;
            ACTIVE = fc.Active;
            CAPTION = fc.Caption;
            DIMENSION = fc.Dimensions;
            F_CLASS_NAME = fc.Name;
            F_CLASS_TYPE = fc.Type;
            READ_ONLY = fc.ReadOnly;
            SPATIAL_RELATE = fc.SpatialMask;
            // A feature class without a coordinate system gets SRID 0.
            if (fc.CoordinateSystem != null)
                SRID = fc.CoordinateSystem.Id;
            else
                SRID = 0;
            TABLE_DOES_NOT_EXIST = fc.TableDoesNotExist;
            TOLERANCE = fc.Tolerance;
            TOPIC_ID = fc.ParentTopicID;
            TOPIC_NAME = string.Empty;
            // As with the SRID, the topic name falls back to empty when there is no positive
            // parent ID or no loaded parent topic, while TOPIC_ID still keeps the raw parent ID.
            if (fc.ParentTopicID > 0 && fc.ParentTopic != null)
                TOPIC_NAME = fc.ParentTopic.Name;
        }
    }
}
