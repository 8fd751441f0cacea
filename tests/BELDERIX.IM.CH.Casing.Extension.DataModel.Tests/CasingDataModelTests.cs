/*
 * Tests the data model update plug-in on a new document in a host session. The first test runs
 * DATAMODELUPDATE through the host and expects the licence refusal message and no stored version.
 * The second calls Update directly twice on the same connection. After the first run it expects
 * version 25.0.0 and the 2021 step message. The second run must print no step, because the stored
 * version already covers every step.
 */
using System.IO;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.Casing.Extension.DataModel;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.Casing.Extension.DataModel.Tests
{
    /// <summary>
    /// Each test opens a new document in the host with 024 loaded. The licence server refuses, so
    /// the update is run past its check.
    /// </summary>
    public class CasingDataModelTests
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public CasingDataModelTests()
        {
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(StructureUpdatePlugIn).Assembly.Location });
            session.Start(null);
        }

        private TBConnection Connection => session.Document.Connection;

        /// <summary>
        /// The null-conditional operator yields null when no DATAMODEL setting exists, which is
        /// what the licence test asserts.
        /// </summary>
        private string InstalledVersion() => Connection.TbSettings.GetSetting("DATAMODEL", "84.10.12", "ALL", null)?.Value;

        [Fact]
        public void WithoutALicenceTheHostRunsNoStep()
        {
            Assert.True(session.Execute("DATAMODELUPDATE"));

            Assert.Contains("Data model update BELDERIX.IM.CH.Casing.Extension.DataModel.StructureUpdatePlugIn: licence not available", output.ToString());
            Assert.Null(InstalledVersion());
        }

        [Fact]
        public void TheUpdateRunsTheYearlyStepsTheDocumentLacksAndStoresTheLastVersion()
        {
            var plugIn = new StructureUpdatePlugIn();
            plugIn.Update(new DocumentStructure(Connection));
            Assert.Equal("25.0.0", InstalledVersion());
            Assert.Contains("BELDERIX Casing 21.0.0: Qualification update 2021.", output.ToString());

            // Records the output length so that only the text written by the second update is
            // searched.
            var before = output.ToString().Length;
            new StructureUpdatePlugIn().Update(new DocumentStructure(Connection));
            Assert.DoesNotContain("Qualification update", output.ToString().Substring(before));
        }
    }
}
