using System.Collections.Generic;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.API.ObjectWorkflows.FeatureChecks
{
    /// <summary>
    /// Result of a check.
    /// </summary>
    public sealed class FeatureCheckResult
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="features">List of features as a result of the check.</param>
        /// <param name="check">The FeatureCheck that created the result.</param>
        public FeatureCheckResult(FeatureList features, FeatureCheck check)
        {
            // Features grows as later hits for the same check are appended.
            _features = features;
            _check = check;
        }

        private FeatureList _features;
        /// <summary>
        /// Gets or sets the Features as a result of the check.
        /// </summary>
        public FeatureList Features
        {
            get { return _features; }
            set { _features = value; }
        }

        private FeatureCheck _check;
        /// <summary>
        /// Gets of sets the FeatureCheck.
        /// </summary>
        public FeatureCheck Check
        {
            get { return _check; }
            set { _check = value; }
        }
    }
}
