// The host on an Oracle document: the open document's database plays the schema of an Oracle user,
// for the parts whose code works on Oracle documents only.
using System.Collections.Generic;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>ORACLESCHEMA USER: the open document is from now on the Oracle schema of that user.</summary>
        [HostAction("ORACLESCHEMA")]
        public void PlayOracleSchema(IList<string> words)
        {
            Document.Connection.PlayOracleSchema(words[0]);
            output.WriteLine($"Document {Document.Name} is the Oracle schema {words[0]}");
        }
    }
}
