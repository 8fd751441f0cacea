namespace BELDERIX.IM.API.ObjectWorkflows.FeatureChecks
{
    /// <summary>
    /// Pair of an feature id and the corresponding FeatureCheck it should be validated with.
    /// </summary>
    public sealed class FeatureCheckPair
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fid">Id of the feature.</param>
        /// <param name="check">FeatureCheck</param>
        public FeatureCheckPair(long fid, FeatureCheck check)
        {
            // One pair is one run of Check's statement with this id.
            _fid = fid;
            _check = check;
        }

        private long _fid;
        /// <summary>
        /// Gets or sets the feature id.
        /// </summary>
        public long Fid
        {
            get { return _fid; }
            set { _fid = value; }
        }

        private FeatureCheck _check;
        /// <summary>
        /// Gets or sets the FeatureCheck.
        /// </summary>
        public FeatureCheck Check
        {
            get { return _check; }
            set { _check = value; }
        }
    }
}
