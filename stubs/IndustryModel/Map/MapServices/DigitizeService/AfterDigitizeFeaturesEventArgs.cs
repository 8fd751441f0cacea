// Stand-in for the Industry Model's AfterDigitizeFeaturesEventArgs: raised after the user digitized features of a class.
using System;
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Map.MapServices.DigitizeService
{

    public class AfterDigitizeFeaturesEventArgs : EventArgs
    {
        public AfterDigitizeFeaturesEventArgs(FeatureClass featureClass)
        {
            FeatureClass = featureClass;
        }

        public FeatureClass FeatureClass { get; }
    }
}
