// Stand-in for the Industry Model's Autodesk.Map.IM.Data.FeatureList: a list of features.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data
{
    public class FeatureList : Rows, IList<Feature>
    {
        private readonly List<Feature> features = new List<Feature>();

        /// <summary>Whether a feature with that FID is in the list.</summary>
        public bool ContainsKey(long fid) => features.Exists(f => f.FID == fid);

        public FeatureList()
        {
        }

        public FeatureList(Feature feature)
        {
            features.Add(feature);
        }

        public FeatureList(IEnumerable<Feature> features)
        {
            this.features.AddRange(features);
        }

        /// <summary>The features with those FIDs, of whichever classes hold them; FIDs not found are left out.</summary>
        public FeatureList(TBConnection connection, long[] fids, bool loadAttributes)
        {
            features.AddRange(connection.FeatureClasses.GetFeatures(fids, loadAttributes).features);
        }

        public override int Count => features.Count;

        public Feature this[int index]
        {
            get => features[index];
            set => features[index] = value;
        }

        public bool IsReadOnly => false;

        public int IndexOf(Feature feature) => features.IndexOf(feature);

        public void Insert(int index, Feature feature) => features.Insert(index, feature);

        public void Clear() => features.Clear();

        public bool Contains(Feature feature) => features.Contains(feature);

        public void CopyTo(Feature[] array, int arrayIndex) => features.CopyTo(array, arrayIndex);

        /// <summary>The FIDs of the features, in list order.</summary>
        public long[] FIDs => features.Select(f => f.FID).ToArray();

        /// <summary>The class ids of the features.</summary>
        public long[] TIDs => features.Select(f => f.FeatureClass.ID).ToArray();

        /// <summary>Removes the feature (the one of that class and FID).</summary>
        public bool Remove(Feature feature) => features.RemoveAll(f => f.FID == feature?.FID && f.FeatureClass.Name == feature.FeatureClass.Name) > 0;

        public void Add(Feature feature) => features.Add(feature);

        /// <summary>Whether a feature of that FID is in the list.</summary>
        public bool Contains(long fid) => features.Any(f => f.FID == fid);

        public void RemoveAt(int index) => features.RemoveAt(index);

        public void AddRange(IEnumerable<Feature> range) => features.AddRange(range);

        /// <summary>The list as a list of its own (a copy).</summary>
        public FeatureList ToFeatureList() => new FeatureList(features);

        protected override IEnumerator GetRows() => features.GetEnumerator();

        public IEnumerator<Feature> GetEnumerator() => features.GetEnumerator();
    }
}
