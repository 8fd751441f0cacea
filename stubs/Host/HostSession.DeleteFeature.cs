// The host's delete of a feature: the before-delete feature rules of the plug-ins run first, as in
// the host.
using System.Collections.Generic;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>DELETE CLASS FID: deletes the stored feature.</summary>
        [HostAction("DELETE")]
        public void DeleteFeature(IList<string> words)
        {
            var featureClass = FeatureClassNamed(words[0]);
            var fid = ParseFid(words[1]);
            if (featureClass.GetFeature(fid) == null)
            {
                throw new System.ArgumentException($"{featureClass.Name} has no feature {words[1]}.");
            }
            featureClass.DeleteFeature(fid);
            output.WriteLine($"Deleted {featureClass.Name} {fid}");
        }
    }
}
