/*
 * Tests the layer manager's commands and controllers against a host session with two map layers,
 * ROADS and PIPES, which the revert tests show start out visible and selectable. Definitions are
 * written to plans.flmc in a per-test folder. FdoLayerManagerController reads the definition and
 * its settings from that file, and FdoLayerManagerActionController applies a setting to the map
 * layers and reverts it. Both controllers are obtained through GetInstance.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Settings;
using BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Controller;
using BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Model;
using BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Ribbon;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Tests
{
    /// <summary>
    /// Each test starts the host with this part loaded (after the start, so the refused application
    /// plug-in is not started), a new drawing and document open and two map layers. The licence
    /// server refuses, so the commands stop at their check; the tests call the work past it.
    /// </summary>
    public class FdoLayerManagerTests : IDisposable
    {
        /// <summary>
        /// The first setting lists ROADS, PIPES and a lowercase roads. The tests expect ROADS to
        /// end visible but not selectable, so a layer is matched only by its exact name and the
        /// roads entry changes nothing. The second setting has no layers at all.
        /// </summary>
        private const string Definition = @"<FdoLayerManagerDefinition><FdoVersion>1</FdoVersion><Name>Plans</Name><Settings>
  <FdoLayerManagerSetting><Name>Roads only</Name><Layers>
    <FdoLayerManagerMapLayer><Name>ROADS</Name><Selectable>false</Selectable><Visible>true</Visible></FdoLayerManagerMapLayer>
    <FdoLayerManagerMapLayer><Name>PIPES</Name><Selectable>false</Selectable><Visible>false</Visible></FdoLayerManagerMapLayer>
    <FdoLayerManagerMapLayer><Name>roads</Name><Selectable>true</Selectable><Visible>false</Visible></FdoLayerManagerMapLayer>
  </Layers></FdoLayerManagerSetting>
  <FdoLayerManagerSetting><Name>All</Name></FdoLayerManagerSetting>
</Settings></FdoLayerManagerDefinition>";

        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "h060-" + Guid.NewGuid().ToString("N"));

        public FdoLayerManagerTests()
        {
            Directory.CreateDirectory(folder);
            session = new HostSession(output);
            session.Start(null);
            session.LoadAssemblies(new[] { typeof(LayerManagerLoader).Assembly.Location });
            // These two line features give the map the ROADS and PIPES layers that State reads.
            session.Execute("MAPFEATURE ROADS \"LINESTRING (0 0, 50 50)\"");
            session.Execute("MAPFEATURE PIPES \"LINESTRING (0 0, 5 50)\"");
        }

        public void Dispose()
        {
            session.Stop();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Visible comes first, then Selectable, so (true, false) means visible but not selectable.
        /// </summary>
        private (bool Visible, bool Selectable) State(string layer) => (session.MapLayers[layer].Visible, session.MapLayers[layer].Selectable);

        private string DefinitionFile(string text = Definition)
        {
            // Every call writes to the same plans.flmc, so the text written last is the text that
            // is read.
            var file = Path.Combine(folder, "plans.flmc");
            File.WriteAllText(file, text);
            return file;
        }

        [Fact]
        public void CommandsStopAtTheRefusedLicenceAndTheLoaderQueuesLayManInAutoCad()
        {
            session.Execute("AC_FLM_CMDLIST");
            session.Execute("AC_FLM_SETALLSETTINGS");
            // Splitting on the error code and subtracting one counts its occurrences, here one for
            // each of the two refused commands.
            Assert.Equal(2, output.ToString().Split(new[] { "Error Code NORLAVAN22027" }, StringSplitOptions.None).Length - 1);
            Assert.DoesNotContain("AC_FLM_OPENSETTINGS", output.ToString());

            // CurrentlyRunning is static, so it is restored in finally to leave the other tests on
            // the value they started with.
            var running = ProductInfo.CurrentlyRunning;
            try
            {
                ProductInfo.CurrentlyRunning = Product.AutoCAD;
                // The init handler is called directly, and the posted strings are run afterwards;
                // that is where the queued AC_LAYMAN command reaches the output.
                new LayerManagerLoader().OnInitComplete(session.Application, EventArgs.Empty);
                session.RunPostedStrings();
            }
            finally
            {
                ProductInfo.CurrentlyRunning = running;
            }
            Assert.Contains("Command: AC_LAYMAN", output.ToString());
        }

        [Fact]
        public void LayManWritesTheSnapshotOfTheLayerStatesUnderTheDrawingsRepositoryOnce()
        {
            // AC_LAYMAN past its licence check; the repository setting is read through the application's system connection.
            session.Application.Connection = session.Document.Connection.TBSysConnection;
            // The path is stored per drawing, and the snapshot is expected under it as
            // DM_Settings/AcMgLayerDefault.laysel.
            session.Document.Settings.Write("DISPLAYMODEL", "REPOSITORYPATH", Dependency.Drawing, folder);
            var snapshot = Path.Combine(folder, "DM_Settings", "AcMgLayerDefault.laysel");

            LayerManagerCommands.Init();
            new AcRibbon().AcLayerPanelCommand();
            new AcMgLayerSelection().SaveDMSettingsIfNotExists();

            var text = File.ReadAllText(snapshot);
            Assert.Contains("<Name>ROADS</Name>", text);
            Assert.Contains("<Name>PIPES</Name>", text);

            // The snapshot is replaced with a marker before a second save, so the marker surviving
            // shows that an existing file is left untouched.
            File.WriteAllText(snapshot, "kept");
            new AcMgLayerSelection().SaveDMSettingsIfNotExists();
            Assert.Equal("kept", File.ReadAllText(snapshot));
        }

        [Fact]
        public void OpenSettingsReadsTheSettingsOfTheChosenFile()
        {
            // AC_FLM_OPENSETTINGS past its licence check, the file dialog and the storing of the path
            // (FdoLayerManagerTbSettingsController.WriteSettings names the WPF MessageBox, which Mono lacks).
            var file = DefinitionFile();
            var controller = FdoLayerManagerController.GetInstance();
            var definition = controller.GetDefinitionToDisplay(file);

            Assert.Equal("Plans", definition.Name);
            Assert.Equal(new[] { "Roads only", "All" }, controller.GetSettingsToDisplay(file).Select(s => s.Name));
            // The lookup by combo-box name returns all three layer entries of Roads only,
            // including the lowercase roads.
            Assert.Equal(3, controller.GetSettingFromComboBoxItemName("Roads only", file).Count);
        }

        [Fact]
        public void AnUnreadableFileIsReportedAndForgetsNothingElse()
        {
            var file = DefinitionFile("<NoDefinition/>");
            // The editor's queued answers are cleared first, so the error dialog does not take an
            // answer left over from an earlier test.
            Autodesk.AutoCAD.EditorInput.Editor.Answers.Clear();

            FdoLayerManagerDefinition definition;
            using (new DialogAnswerer(output))
                definition = FdoLayerManagerController.GetInstance().GetDefinitionToDisplay(file);

            Assert.Null(definition);
            Assert.Contains("plans.flmc", output.ToString());
            // A different, absent file then yields no settings, which shows the failed read left
            // nothing that is served for other paths.
            Assert.Empty(FdoLayerManagerController.GetInstance().GetSettingsToDisplay(Path.Combine(folder, "other.flmc")));
        }

        [Fact]
        public void ApplyingASettingSetsTheLayersByExactNameAndRevertRestoresTheStatesBeforeTheFirstApply()
        {
            // AC_FLM_SETALLSETTINGS and AC_FLM_RERVERT past their licence checks.
            var controller = FdoLayerManagerActionController.GetInstance();
            // Applying Roads only makes ROADS visible but not selectable and PIPES neither. The
            // revert then brings both back to visible and selectable, the states before this first
            // apply.
            controller.ApplySetting(FdoLayerManagerController.GetInstance().GetDefinitionToDisplay(DefinitionFile()).Settings[0]);
            Assert.Equal((true, false), State("ROADS"));
            Assert.Equal((false, false), State("PIPES"));

            controller.RevertSetting();
            Assert.Equal((true, true), State("ROADS"));
            Assert.Equal((true, true), State("PIPES"));
        }

        [Fact]
        public void SelectableOnlyAndVisibleOnlyLeaveTheOtherStateAlone()
        {
            // AC_FLM_SETVISIBLE and AC_FLM_SETSELECTABLE past their licence checks; the revert goes back before both.
            var setting = FdoLayerManagerController.GetInstance().GetDefinitionToDisplay(DefinitionFile()).Settings[0];
            var controller = FdoLayerManagerActionController.GetInstance();

            // The visible-only pass hides PIPES and leaves it selectable. The selectable-only pass
            // that follows clears selectability and leaves visibility as it is.
            controller.ApplySettingSetVisible(setting);
            Assert.Equal((false, true), State("PIPES"));

            controller.ApplySettingSetSelectable(setting);
            Assert.Equal((false, false), State("PIPES"));
            Assert.Equal((true, false), State("ROADS"));

            // A single revert undoes both passes and restores the states from before the
            // visible-only one.
            controller.RevertSetting();
            Assert.Equal((true, true), State("PIPES"));
        }
    }
}
