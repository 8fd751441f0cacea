/*
 * Loads the two modules assemblies into a host session and reads the host's output to see which
 * plug-ins passed their licence check and which ribbon commands ran. A second test calls the
 * licensed plug-in's OnLoad directly and runs the commands it posted.
 */
using System;
using System.IO;
using System.Linq;
using Belderix.Host;
using BELDERIX.IM.CH.Modules;
using Xunit;

namespace BELDERIX.IM.CH.Modules.Tests
{
    public class ModulesPlugInTests
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public ModulesPlugInTests()
        {
            session = new HostSession(output);
            var folder = Path.GetDirectoryName(typeof(GisModulesPlugIn).Assembly.Location);
            // Both DLLs are looked up in the folder of the assembly that holds GisModulesPlugIn.
            session.LoadAssemblies(new[] { "BELDERIX.IM.CH.Modules.dll", "BELDERIX.IM.API.Modules.dll" }.Select(f => Path.Combine(folder, f)));
            session.Start(null);
        }

        [Fact]
        public void TheFreePlugInLoadsTheVersionOverviewRibbonAndTheLicensedOneStaysOffWithoutALicence()
        {
            var text = output.ToString();
            Assert.Contains("GisModulesPlugIn: licence not available", text);
            Assert.Contains("GisModulesPlugInFree: licence available", text);
            Assert.Contains("Command: GBRIBBON_VERSIONOVERVIEW", text);
            // During start, the licensed plug-in reported no licence, and its MapToAcad ribbon
            // command does not appear.
            Assert.DoesNotContain("Command: GBRIBBON_MAPTOACAD", text);
        }

        [Fact]
        public void PastTheLicenceCheckThePlugInQueuesTheDynamicLabelsAndMapToAcadRibbons()
        {
            // The plug-in's load step runs on the session's application directly, and
            // RunPostedStrings then executes the command strings it queued.
            var plugIn = new GisModulesPlugIn { Application = session.Application };
            plugIn.OnLoad(session.Application, EventArgs.Empty);
            session.RunPostedStrings();

            var text = output.ToString();
            Assert.Contains("Command: GBRIBBON_DYNAMICLABELS", text);
            // IndexOf gives -1 for a missing command, so this comparison also fails if MAPTOACAD
            // never ran.
            Assert.True(text.IndexOf("Command: GBRIBBON_DYNAMICLABELS", StringComparison.Ordinal) < text.IndexOf("Command: GBRIBBON_MAPTOACAD", StringComparison.Ordinal));
        }
    }
}
