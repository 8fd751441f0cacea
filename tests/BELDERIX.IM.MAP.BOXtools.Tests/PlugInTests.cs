/*
 * Checks which ribbon commands the BOXtools application plug-ins post to the host, and in which
 * order, by reading the echoed commands from the session output.
 */
using System;
using System.IO;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.MAP.BOXtools.Tests
{
    /// <summary>The application plug-ins queue the ribbon commands of the host (AutoCAD) when it has started.</summary>
    public class PlugInTests : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public PlugInTests()
        {
            session = new HostSession(output);
            session.Start(null);
            session.LoadAssemblies(new[] { typeof(BOXtoolsPlugIn).Assembly.Location });
        }

        public void Dispose() => session.Stop();

        [Fact]
        public void PlugInQueuesTheRibbonsOfTheFidSearchAndLabelsWhoseCommandsCheckTheLicence()
        {
            // OnInitComplete only posts the commands; RunPostedStrings executes them, so they are
            // echoed to the output.
            new BOXtoolsPlugIn { Application = session.Application }.OnInitComplete(session.Application, EventArgs.Empty);
            session.RunPostedStrings();
            var text = output.ToString();
            Assert.True(text.IndexOf("Command: GBRIBBON_FIDSEARCH") < text.IndexOf("Command: GBRIBBON_VERSIONOVERVIEW TAB_ID_GB_LABELS"));
            Assert.True(text.IndexOf("Command: GBRIBBON_DYNAMICLABELS TAB_ID_GB_BOXTOOLS") < text.IndexOf("Command: GBRIBBON_MAPTOACAD"));
            Assert.Contains("Command: GBRIBBON_LABELS", text);
            // Splitting on the error text and subtracting one counts its occurrences, here two.
            Assert.Equal(2, text.Split(new[] { BELDERIX.API.Licensing.Properties.Resources.ErrorCode_NORLAVAN22027 }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void FreePlugInStartsWithoutLicenceAndQueuesTheVersionOverviewOnTheBoxToolsTab()
        {
            // A separate session writes to the same output and loads the free plug-in before
            // Start, so the plug-in is present when that session starts.
            var free = new HostSession(output);
            free.LoadAssemblies(new[] { typeof(BOXtoolsPlugInFree).Assembly.Location });
            free.Start(null);
            free.Stop();
            Assert.Contains("BOXtoolsPlugInFree: licence available", output.ToString());
            Assert.Contains("Command: GBRIBBON_VERSIONOVERVIEW TAB_ID_GB_BOXTOOLS", output.ToString());
        }
    }
}
