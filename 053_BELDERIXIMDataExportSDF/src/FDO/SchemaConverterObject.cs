/*
 * Holds an IM feature class together with its FDO class definition, and derives an output file
 * name from the IM class.
 */
using Autodesk.Map.IM.Data;
using OSGeo.FDO.Schema;
using System;

namespace BELDERIX.IM.Data.Export.SDF.FDO
{
    public class SchemaConverterObject
    {
        public OSGeo.FDO.Schema.FeatureClass SchemaFeatureClass { get; set; }
        public Autodesk.Map.IM.Data.FeatureClass FeatureClass { get; set; }

        public SchemaConverterObject()
        {
        }

        public SchemaConverterObject(Autodesk.Map.IM.Data.FeatureClass featureClass)
        {
            this.FeatureClass = featureClass;
        }

        /// <summary>
        /// Uses the class name when it is not empty. Otherwise it falls back to the current local
        /// time as yyyyMMddHHmmss followed by "GEN". FeatureClass must not be null.
        /// </summary>
        public string GetFileName()
        {
            if (!string.IsNullOrEmpty(FeatureClass.Name))
            {
                return FeatureClass.Name;
            }
            else
            {
                return string.Format("{0:yyyyMMddHHmmss}GEN", DateTime.Now);
            }
        }
    }
}
