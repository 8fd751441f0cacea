/*
 * Checks that a host session loads the part assemblies lying beside the host's own assembly, names
 * them in its output, and answers an unknown command with false and an error line.
 */
using System.IO;
using Belderix.Host;
using Xunit;

namespace Host.Tests
{
    public class HostSessionTests
    {
        [Fact]
        public void StartLoadsThePartAssembliesOfItsFolderAndReportsUnknownCommands()
        {
            var output = new StringWriter();
            var session = new HostSession(output);
            // PartAssembliesIn collects the part assemblies in the folder of the host assembly.
            session.LoadAssemblies(HostSession.PartAssembliesIn(Path.GetDirectoryName(typeof(HostSession).Assembly.Location)));
            session.Start(null);

            Assert.Contains("Loaded BELDERIX.API.Core", output.ToString());
            // Types that cannot load under Mono (007's WPF licence window) are passed over quietly.
            Assert.DoesNotContain("TypeLoadException", output.ToString());
            // Execute returns false for a command it does not know.
            Assert.False(session.Execute("NOSUCHCOMMAND 1 2"));
            Assert.Contains("Unknown command \"NOSUCHCOMMAND\".", output.ToString());
        }
    }
}
