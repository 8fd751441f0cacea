// Stand-in for FDO's OSGeo.FDO.Schema.FeatureSchemaCollection.
namespace OSGeo.FDO.Schema
{
    public class FeatureSchemaCollection : System.Collections.Generic.List<FeatureSchema>, System.IDisposable
    {
        /// <summary>
        /// Empty here; FDO's Dispose releases the native collection.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
