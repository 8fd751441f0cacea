// Stand-in for the Industry Model's FeatureItemFetcher: makes the typed wrapper of a feature, of the
// module's wrapper types (those with a constructor taking the feature) the one that takes its class.
using System;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Modules.Common.API
{
    public class FeatureItemFetcher : IFeatureItemFetcher
    {
        private FeatureItemFetcher()
        {
        }

        public static IFeatureItemFetcher GetInstance(TBConnection connection, string name) => new FeatureItemFetcher();

        /// <summary>The wrapper of the feature, or null when no wrapper of that kind takes its class.</summary>
        public T GetFeatureItem<T>(Feature feature) where T : class
        {
            foreach (var type in typeof(FeatureItem).Assembly.GetTypes().Where(t => typeof(T).IsAssignableFrom(t) && typeof(FeatureItem).IsAssignableFrom(t) && !t.IsAbstract))
            {
                var constructor = type.GetConstructor(new[] { typeof(Feature) });
                try
                {
                    return (T)constructor?.Invoke(new object[] { feature });
                }
                catch (TargetInvocationException e) when (e.InnerException is ArgumentException)
                {
                }
            }
            return null;
        }
    }
}
