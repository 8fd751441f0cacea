/*
 * Holds one feature's outcome from ExecutionFunc; setting ExitLoop to true makes
 * MultiExecutionHelper skip all remaining features.
 */
using Autodesk.Map.IM.Data;



namespace BELDERIX.IM.API.MultiExecution
{

    public sealed class MultiExecutionResult
    {
        public Feature FeatureBeforeSave { get; private set; }
        public Feature FeatureAfterSave { get; private set; }

        public MultiExecutionResult(Feature featureBeforeSave, Feature featureAfterSave)
        {
            FeatureBeforeSave = featureBeforeSave;
            FeatureAfterSave = featureAfterSave;
        }



        public bool ExitLoop { get; set; }


    }
}
