// Stand-in for the Industry Model's spatial settings of a document: the named properties of each group
// (the stand-in's one group holds the document's spatial tolerance).
using System.Collections.Generic;

namespace Autodesk.Map.IM.Data.Doc
{
    public class SpatialSettings
    {
        private readonly TBConnection connection;

        internal SpatialSettings(TBConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>The properties by group.</summary>
        public IDictionary<string, IList<SpatialSettingProperty>> GetSpatialSettingProperties() =>
            new Dictionary<string, IList<SpatialSettingProperty>>
            {
                ["Default"] = new List<SpatialSettingProperty> { new SpatialSettingProperty("SpatialTolerance", connection.DefaultSpatialTolerance) },
            };
    }
}
