// Stand-in for System.Management.ObjectQuery: a WQL query of the form "SELECT ... FROM <class>".
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ObjectQuery
    {
        public ObjectQuery(string queryString)
        {
            QueryString = queryString;
        }

        public string QueryString { get; }

        /// <summary>The WMI class the query selects from.</summary>
        internal string ClassName
        {
            get
            {
                var match = Regex.Match(QueryString ?? string.Empty, @"\bFROM\s+(\w+)", RegexOptions.IgnoreCase);
                return match.Success ? match.Groups[1].Value : throw new ArgumentException($"Not a WQL query: {QueryString}");
            }
        }
    }
}
