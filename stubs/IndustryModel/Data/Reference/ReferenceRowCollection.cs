// Stand-in for the Industry Model's reference rows of a document (TBConnection.ReferenceRows): the
// reference rows of each feature class and the one selected for it, if any, kept by the class's name
// (the class objects are read anew when the data model is).
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data.Reference
{
    public class ReferenceRowCollection
    {
        private readonly Dictionary<string, List<ReferenceRow>> rows = new Dictionary<string, List<ReferenceRow>>(System.StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, ReferenceRow> selected = new Dictionary<string, ReferenceRow>(System.StringComparer.OrdinalIgnoreCase);

        /// <summary>The reference rows of the feature class, as they are when read.</summary>
        public IList<ReferenceRow> this[FeatureClass featureClass] => new List<ReferenceRow>(Rows(featureClass));

        internal List<ReferenceRow> Rows(FeatureClass featureClass)
        {
            if (!rows.TryGetValue(featureClass.Name, out var list))
            {
                list = new List<ReferenceRow>();
                rows[featureClass.Name] = list;
            }
            return list;
        }

        /// <summary>The reference row of that name of the feature class, or null.</summary>
        public bool ExistsReferenceRow(FeatureClass featureClass, string name) => GetReferenceRow(featureClass, name) != null;

        public ReferenceRow GetReferenceRow(FeatureClass featureClass, string name) => this[featureClass].FirstOrDefault(r => r.Name == name);

        private long lastId;

        internal long NextId() => ++lastId;

        /// <summary>The selected reference row of the feature class, or null.</summary>
        public ReferenceRow GetSelectedRow(FeatureClass featureClass) => selected.TryGetValue(featureClass.Name, out var row) ? row : null;

        public void SelectReferenceRow(ReferenceRow row) => selected[row.FeatureClass.Name] = row;

        public void DeleteSelection(FeatureClass featureClass) => selected.Remove(featureClass.Name);
    }
}
