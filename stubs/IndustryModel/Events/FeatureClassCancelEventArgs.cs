// Stand-in for the Industry Model's FeatureClassCancelEventArgs: raised before a structure update adds or removes a feature class; a handler may cancel.
namespace Autodesk.Map.IM.Events
{
    public class FeatureClassCancelEventArgs : System.ComponentModel.CancelEventArgs
    {
        public FeatureClassCancelEventArgs(string featureClassName)
        {
            FeatureClassName = featureClassName;
        }

        public FeatureClassCancelEventArgs(Data.FeatureClass featureClass)
            : this(featureClass.Name)
        {
            FeatureClass = featureClass;
        }

        public string FeatureClassName { get; }

        public Data.FeatureClass FeatureClass { get; }
    }
}
