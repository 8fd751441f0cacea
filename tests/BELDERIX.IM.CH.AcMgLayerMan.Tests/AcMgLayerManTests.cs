/*
 * Tests of the layer manager that run through a host session, which starts with two map layers,
 * ROADS and PIPES, each holding one line. The snapshot test points the repository setting at a
 * per-test temporary folder, so the Ac_layman command writes its file there and AcLm_layman_Remove
 * deletes it. The apply tests write a definition to that folder and load its single setting
 * through the controller singleton. They then apply the setting and call AC_FLM_RERVERT, and check
 * each layer's flags through the session's map layers. Dispose removes the folder and everything
 * in it.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Settings;
using BELDERIX.IM.CH.AcMgLayerMan;
using BELDERIX.IM.CH.AcMgLayerMan.Controller;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.AcMgLayerMan.Tests
{
    /// <summary>Each test starts the host with this part loaded, a new drawing and document open and two map layers.</summary>
    public class AcMgLayerManTests : IDisposable
    {
        /// <summary>
        /// One setting, "Roads only", that makes both layers unselectable, keeps ROADS visible and
        /// hides PIPES. Applied in full, this gives ROADS (true, false) and PIPES (false, false) as
        /// (Visible, Selectable).
        /// </summary>
        private const string Definition = @"<FdoLayerManagerDefinition><FdoVersion>1</FdoVersion><Name>Plans</Name><Settings>
  <FdoLayerManagerSetting><Name>Roads only</Name><Layers>
    <FdoLayerManagerMapLayer><Name>ROADS</Name><Selectable>false</Selectable><Visible>true</Visible></FdoLayerManagerMapLayer>
    <FdoLayerManagerMapLayer><Name>PIPES</Name><Selectable>false</Selectable><Visible>false</Visible></FdoLayerManagerMapLayer>
  </Layers></FdoLayerManagerSetting>
</Settings></FdoLayerManagerDefinition>";

        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        /// <summary>
        /// The Guid in "N" form is 32 hex digits without dashes, so each test instance gets its own
        /// folder. The constructor creates the folder and Dispose deletes it recursively.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "h012-" + Guid.NewGuid().ToString("N"));

        public AcMgLayerManTests()
        {
            Directory.CreateDirectory(folder);
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(LayerManagerLoader).Assembly.Location });
            session.Start(null);
            // The layer names must match the names in the definition, or applying the setting
            // would touch neither layer.
            session.Execute("MAPFEATURE ROADS \"LINESTRING (0 0, 50 50)\"");
            session.Execute("MAPFEATURE PIPES \"LINESTRING (0 0, 5 50)\"");
        }

        public void Dispose() => Directory.Delete(folder, true);

        /// <summary>
        /// Returns both flags as one tuple in the order (Visible, Selectable), so that a single
        /// Assert.Equal checks both of them.
        /// </summary>
        private (bool Visible, bool Selectable) State(string layer) => (session.MapLayers[layer].Visible, session.MapLayers[layer].Selectable);

        private Model.FdoLayerManagerSetting RoadsOnly()
        {
            // The file is rewritten on every call. Single throws unless the loaded definition
            // holds exactly one setting.
            var file = Path.Combine(folder, "plans.flmc");
            File.WriteAllText(file, Definition);
            return FdoLayerManagerController.GetInstance().GetDefinitionToDisplay(file).Settings.Single();
        }

        [Fact]
        public void LayManWritesTheSnapshotOfTheLayerStatesUnderTheRepositoryAndRemoveDeletesIt()
        {
            // The repository setting is read through the application's system connection.
            session.Application.Connection = session.Document.Connection.TBSysConnection;
            // With REPOSITORYPATH set to the temporary folder at user level, the snapshot is
            // expected at folder/DM_Settings/AcMgLayerDefault.laysel.
            session.Document.Settings.Write("DISPLAYMODEL", "REPOSITORYPATH", Dependency.User, folder);
            var snapshot = Path.Combine(folder, "DM_Settings", "AcMgLayerDefault.laysel");

            session.Execute("Ac_layman");

            // ReadAllText throws if the command wrote no file, so a missing snapshot fails the
            // test here.
            var text = File.ReadAllText(snapshot);
            Assert.Contains("<Name>ROADS</Name>", text);
            Assert.Contains("<Name>PIPES</Name>", text);

            session.Execute("AcLm_layman_Remove");
            Assert.False(File.Exists(snapshot));
        }

        [Fact]
        public void ApplyingASettingSetsTheLayersAndRevertRestoresTheStatesBeforeTheFirstApply()
        {
            var setting = RoadsOnly();

            FdoLayerManagerActionController.GetInstance().ApplySetting(setting);
            Assert.Equal((true, false), State("ROADS"));
            Assert.Equal((false, false), State("PIPES"));

            // The revert is expected to return both layers to the states they had before the first
            // apply, not before the latest one.
            session.Execute("AC_FLM_RERVERT");
            Assert.Equal((true, true), State("ROADS"));
            Assert.Equal((true, true), State("PIPES"));
        }

        [Fact]
        public void SelectableOnlyAndVisibleOnlyLeaveTheOtherStateAlone()
        {
            var setting = RoadsOnly();

            // Visible-only changes PIPES to hidden but leaves it selectable, giving (false, true).
            // The selectable-only apply that follows then turns its selectable flag off too,
            // giving (false, false).
            FdoLayerManagerActionController.GetInstance().ApplySettingSetVisible(setting);
            Assert.Equal((false, true), State("PIPES"));

            FdoLayerManagerActionController.GetInstance().ApplySettingSetSelectable(setting);
            Assert.Equal((false, false), State("PIPES"));
            Assert.Equal((true, false), State("ROADS"));

            // A single revert undoes both partial applies together.
            session.Execute("AC_FLM_RERVERT");
            Assert.Equal((true, true), State("PIPES"));
        }

        [Fact]
        public void CommandListNamesTheLayerManagerCommands()
        {
            session.Execute("AC_FLM_CMDLIST");

            Assert.Contains("AC_FLM_OPENSETTINGS", output.ToString());
            Assert.Contains("AC_FLM_RERVERT", output.ToString());
        }
    }
}
