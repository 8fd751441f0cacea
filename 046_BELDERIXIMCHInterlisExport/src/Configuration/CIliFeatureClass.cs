/*
 * Snapshots a FeatureClass's identity, type, dimensions, tolerance, spatial mask and topic link
 * into public fields, with no write-back method.
 */
using System;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.InterlisExport.Configuration
{
    public class CIliFeatureClass
    {
        public CIliFeatureClass()
        { }
        public CIliFeatureClass(FeatureClass fc)
        {
            this.Create(fc);
        }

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

        private void Create(FeatureClass fc)
        {
            this.F_CLASS_ID = fc.ID;
            this.ACTIVE = fc.Active;
            this.CAPTION = fc.Caption;
            this.DIMENSION = fc.Dimensions;
            this.F_CLASS_NAME = fc.Name;
            this.F_CLASS_TYPE = fc.Type;
            this.READ_ONLY = fc.ReadOnly;
            this.SPATIAL_RELATE = fc.SpatialMask;
            // Without a coordinate system the SRID is stored as 0 instead of reading Id from a
            // null object.
            if (fc.CoordinateSystem != null)
            {
                this.SRID = fc.CoordinateSystem.Id;
            }
            else
            {
                this.SRID = 0;
            }
            this.TABLE_DOES_NOT_EXIST = fc.TableDoesNotExist;
            this.TOLERANCE = fc.Tolerance;
            this.TOPIC_ID = fc.ParentTopicID;
            // TOPIC_NAME starts empty and is replaced only when ParentTopicID is above 0 and
            // ParentTopic resolves. A class with topic id 0, or with an unresolved parent,
            // therefore keeps an empty name.
            this.TOPIC_NAME = string.Empty;
            if (fc.ParentTopicID > 0 && fc.ParentTopic != null)
            {
                this.TOPIC_NAME = fc.ParentTopic.Name;
            }
        }
    }
}
