using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;

namespace BELDERIX.IM.API.Functions
{
    /// <summary>
    /// Shows document fly-ins: one fly-in of each kind per document, created when first shown.
    /// </summary>
    public static class FlyinHelpers
    {
        private static readonly Dictionary<(Document, Type), object> FlyIns = new Dictionary<(Document, Type), object>();

        /// <summary>
        /// Shows the document's fly-in of that kind with the feature that getFeature gives; nothing
        /// is shown without a feature.
        /// </summary>
        public static void ShowDocumentFlyIn<T>(Document document, Func<Feature> getFeature, Action<T, Feature> showFeature) where T : class, new()
        {
            var feature = getFeature();
            if (document == null || feature == null)
            {
                return;
            }
            if (!FlyIns.TryGetValue((document, typeof(T)), out var flyIn))
            {
                flyIn = new T();
                if (flyIn is DocumentFlyIn documentFlyIn)
                {
                    documentFlyIn.Document = document;
                }
                FlyIns[(document, typeof(T))] = flyIn;
            }
            showFeature((T)flyIn, feature);
        }
    }
}
