/*
 * Supplies a single shared dependency reader for the WW_AD_CONTACT table, created on first request
 * and reused afterwards.
 */
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Features
{
    internal class FeaturesDependencyReaderContact : FeaturesDependencyReader
    {
        private static FeaturesDependencyReaderContact instance;

        /// <summary>
        /// Private, so callers must go through GetInstance to get the shared instance.
        /// </summary>
        private FeaturesDependencyReaderContact() : base("WW_AD_CONTACT", true)
        {
        }

        internal static FeaturesDependencyReaderContact GetInstance()
        {
            if (instance == null)
            {
                instance = new FeaturesDependencyReaderContact();
            }

            return instance;
        }
    }
}
