/*
 * Holds a named check, pairing a display name with a statement text that FeatureChecker runs as a
 * command after putting a feature's FID in place of "$id".
 */
namespace BELDERIX.IM.CH.ObjectWorkflows.FeatureChecks
{
    public sealed class FeatureCheck
    {
        private string _name = "";
        private string _statement = "";

        public FeatureCheck(string name, string statement)
        {
            this._name = name;
            // With no Equals or GetHashCode override, dictionaries keyed by a FeatureCheck compare
            // by reference, so two checks with equal text are still separate keys.
            this._statement = statement;
        }

        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        public string Statement
        {
            get { return this._statement; }
            set { this._statement = value; }
        }
    }
}
