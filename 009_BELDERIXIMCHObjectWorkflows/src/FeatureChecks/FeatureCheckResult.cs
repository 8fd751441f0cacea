/*
 * Collects the features that one FeatureCheck reported. FeatureChecker creates one per check and
 * appends later hits to it, and the controller shows it in the tree and in the text report.
 */
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.ObjectWorkflows.FeatureChecks
{
    public sealed class FeatureCheckResult
    {
        /// <summary>
        /// FeatureChecker.AddToResult adds to this list in place, so it grows across all pairs that
        /// share the same check.
        /// </summary>
        private FeatureList _features;
        private FeatureCheck _check;

        public FeatureCheckResult(FeatureList features, FeatureCheck check)
        {
            this._features = features;
            this._check = check;
        }

        public FeatureList Features
        {
            get { return this._features; }
            set { this._features = value; }
        }

        public FeatureCheck Check
        {
            get { return this._check; }
            set { this._check = value; }
        }
    }
}
