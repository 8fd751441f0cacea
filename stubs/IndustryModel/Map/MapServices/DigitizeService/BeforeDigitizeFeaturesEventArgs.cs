// Stand-in for the Industry Model's BeforeDigitizeFeaturesEventArgs: raised before the user digitizes features of a class.
using System;
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Map.MapServices.DigitizeService
{

    public class BeforeDigitizeFeaturesEventArgs : EventArgs
    {
        public BeforeDigitizeFeaturesEventArgs(FeatureClass featureClass)
        {
            FeatureClass = featureClass;
        }

        public FeatureClass FeatureClass { get; }
    }
}
