// Stand-in for the Industry Model's Autodesk.Map.IM.Data.FeatureClasses: the feature classes of a
// document (TBConnection.FeatureClasses).
namespace Autodesk.Map.IM.Data
{
    public class FeatureClasses : FeatureClassCollection
    {
        public FeatureClasses(TBConnection connection) : base(connection)
        {
        }

        /// <summary>Raised before a structure update adds a feature class (a handler may change it or cancel).</summary>
        public event System.EventHandler<Events.FeatureClassCancelEventArgs> Adding;

        /// <summary>Raised before a structure update removes a feature class (a handler may cancel).</summary>
        public event System.EventHandler<Events.FeatureClassCancelEventArgs> Removing;

        /// <summary>Asks the handlers whether the class may be added; false when one cancels.</summary>
        internal bool OnAdding(FeatureClass featureClass)
        {
            var e = new Events.FeatureClassCancelEventArgs(featureClass);
            Adding?.Invoke(this, e);
            return !e.Cancel;
        }

        internal bool OnRemoving(FeatureClass featureClass)
        {
            var e = new Events.FeatureClassCancelEventArgs(featureClass);
            Removing?.Invoke(this, e);
            return !e.Cancel;
        }
    }
}
