// Stand-in for the Industry Model's Autodesk.Map.IM.Modules.Common.API.FeatureItem: the base of the
// typed wrappers around one feature; its Get methods read the wrapped features from the feature
// class tables.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Modules.Common.API
{
    public abstract class FeatureItem : IFeatureItem
    {
        public const string ATTRIBUTE_FID = "FID";

        /// <summary>Wraps the feature; a feature of a class that the wrapper does not take is refused.</summary>
        protected FeatureItem(Feature feature)
        {
            if (feature == null)
            {
                throw new ArgumentNullException(nameof(feature));
            }
            if (!IsValidFeatureClass(feature.FeatureClass))
            {
                throw new ArgumentException($"{GetType().Name} does not wrap features of {feature.FeatureClass?.Name}.", nameof(feature));
            }
            Feature = feature;
        }

        public Feature Feature { get; }

        public TBConnection Connection => Feature.FeatureClass.Connection;

        public FeatureClass FeatureClass => Feature.FeatureClass;

        public long FID => Feature.FID;

        /// <summary>Writes the new feature (feature rules run); false when a rule or the database refuses it.</summary>
        public bool Insert()
        {
            var feature = Feature;
            try
            {
                return Feature.FeatureClass.InsertFeature(ref feature);
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>Writes the changed feature back (feature rules run); false when refused.</summary>
        public bool Update()
        {
            var feature = Feature;
            try
            {
                Feature.FeatureClass.UpdateFeature(ref feature);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>Deletes the feature.</summary>
        public void Delete() => Feature.FeatureClass.DeleteFeature(FID);

        /// <summary>Whether features of this class can be wrapped by this item type.</summary>
        protected abstract bool IsValidFeatureClass(FeatureClass featureClass);

        private static readonly List<KeyValuePair<TBConnection, System.Reflection.Assembly>> providerAssemblies = new List<KeyValuePair<TBConnection, System.Reflection.Assembly>>();

        /// <summary>The assembly's feature item classes serve the connection's feature classes.</summary>
        public static void RegisterFeatureItemProviderAssembly(TBConnection connection, System.Reflection.Assembly assembly)
        {
            lock (providerAssemblies)
            {
                providerAssemblies.Add(new KeyValuePair<TBConnection, System.Reflection.Assembly>(connection, assembly));
            }
        }

        /// <summary>The wrapped feature of that class with that FID, or null when there is none.</summary>
        public static T Get<T>(TBConnection connection, string featureClassName, long fid) where T : FeatureItem
        {
            var feature = FeatureClassOf(connection, featureClassName).GetFeature(fid);
            return feature == null ? null : Wrap<T>(feature);
        }

        /// <summary>The wrapped features of that class whose attribute holds the value (for instance the children of a parent FID).</summary>
        public static C Get<T, C>(TBConnection connection, string featureClassName, string attributeName, long value)
            where T : FeatureItem where C : FeatureItemCollection<T>, new()
        {
            var features = FeatureClassOf(connection, featureClassName).Select($"{FeatureClass.Quote(attributeName)} = @value", new Dictionary<string, object> { ["@value"] = value });
            return Collect<T, C>(features);
        }

        /// <summary>The wrapped features of that class with those FIDs; FIDs not found are left out.</summary>
        public static C Get<T, C>(TBConnection connection, string featureClassName, IEnumerable<long> fids)
            where T : FeatureItem where C : FeatureItemCollection<T>, new()
        {
            var featureClass = FeatureClassOf(connection, featureClassName);
            return Collect<T, C>((fids ?? Enumerable.Empty<long>()).Select(featureClass.GetFeature).Where(f => f != null));
        }

        /// <summary>All the wrapped features of that class.</summary>
        public static C Get<T, C>(TBConnection connection, string featureClassName)
            where T : FeatureItem where C : FeatureItemCollection<T>, new()
        {
            return Collect<T, C>(FeatureClassOf(connection, featureClassName).GetFeatures());
        }

        private static FeatureClass FeatureClassOf(TBConnection connection, string featureClassName) =>
            connection.FeatureClasses[featureClassName] ?? throw new FeatureClassNotFoundException(featureClassName);

        private static C Collect<T, C>(IEnumerable<Feature> features) where T : FeatureItem where C : FeatureItemCollection<T>, new()
        {
            var items = new C();
            items.AddRange(features.Select(Wrap<T>));
            return items;
        }

        private static T Wrap<T>(Feature feature) => (T)Activator.CreateInstance(typeof(T), feature);
    }
}
