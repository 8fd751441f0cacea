/*
 * Ties one feature ID to the check that should be run against it. FeatureChecker takes a list of
 * these, one statement run per pair.
 */
namespace BELDERIX.IM.CH.ObjectWorkflows.FeatureChecks
{
    public sealed class FeatureCheckPair
    {
        private long _fid;
        private FeatureCheck _check;

        public FeatureCheckPair(long fid, FeatureCheck check)
        {
            // The FID is put in place of every "$id" in the check's statement when the pair is
            // run.
            this._fid = fid;
            this._check = check;
        }

        public long Fid
        {
            get { return this._fid; }
            set { this._fid = value; }
        }

        public FeatureCheck Check
        {
            get { return this._check; }
            set { this._check = value; }
        }
    }
}
