namespace BELDERIX.IM.API.ObjectWorkflows.FeatureChecks
{
    /// <summary>
    /// Class for validating a feature.
    /// </summary>
    public sealed class FeatureCheck
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">Name of the check to display.</param>
        /// <param name="statement">SQL-Statement for validating a feature.</param>
        public FeatureCheck(string name, string statement)
        {
            // Name is used for display only; Statement holds the query that is run.
            _name = name;
            _statement = statement;
        }

        private string _name = "";
        private string _statement = "";

        /// <summary>
        /// The name of the Feature Check.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// The sql statement to check a feature.
        /// Use $id to insert the feature id in the sql statement.
        /// </summary>
        public string Statement
        {
            // Every "$id" is replaced by the feature id as plain text. The first column of each
            // row returned is read as a feature id.
            get { return _statement; }
            set { _statement = value; }
        }
    }
}
