/*
 * Drives ContextController on small map, layman and definition files that are written into a
 * per-instance temporary folder, which Dispose deletes with its contents. The controller receives
 * messages.Add as its message sink, so every message it raises is collected in order and compared
 * exactly. The data context is fetched once, in the constructor, and the tests read the definition
 * through it after each create, load or save, so the controller keeps updating that same context
 * object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BELDERIX.IM.CH.FDOLayerManager.Model;
using BELDERIX.IM.CH.FDOLayerManager.Properties;
using BELDERIX.IM.DisplayTools.FdoLayerManager.Configurator.Controller;
using Xunit;

namespace BELDERIX.IM.DisplayTools.FdoLayerManager.Configurator.Tests
{
    /// <summary>
    /// Drives the main window's jobs through this configurator's controller, as MainWindow calls
    /// it, on files in a temporary folder.
    /// </summary>
    public sealed class ConfiguratorTests : IDisposable
    {
        /// <summary>
        /// The GUID suffix gives each test its own folder, because xUnit builds a new class
        /// instance for every test.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "flmc-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly List<string> messages = new List<string>();
        private readonly ContextController controller;
        private readonly FdoDataContext context;

        public ConfiguratorTests()
        {
            controller = new ContextController(messages.Add);
            context = controller.GetDataContext();
        }

        public void Dispose() => Directory.Delete(folder, true);

        private string Write(string name, string content)
        {
            var path = Path.Combine(folder, name);
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>
        /// Each argument has the form name:selectable:visible, so "Gas:false:true" becomes a
        /// MapLayer named Gas that is visible but not selectable. Every call writes the same
        /// map.tbdmmap, so a later call replaces the map an earlier one wrote.
        /// </summary>
        private string Map(params string[] layers) => Write("map.tbdmmap",
            "<Map>" + string.Concat(layers.Select(l => l.Split(':')).Select(l =>
                $"<MapLayer><Name>{l[0]}</Name><Selectable>{l[1]}</Selectable><Visible>{l[2]}</Visible></MapLayer>")) + "</Map>");

        /// <summary>
        /// Booleans print as True or False, which is why the expected strings are capitalised.
        /// </summary>
        private static string Layers(FdoLayerManagerSetting setting) =>
            string.Join(" ", setting.Layers.Select(l => $"{l.Name}:{l.Selectable}:{l.Visible}"));

        [Fact]
        public void NewTakesOneSettingWithTheLayersOfTheChosenMap()
        {
            var map = Map("Water:true:true", "Gas:false:true");

            controller.CreateFile(map);

            Assert.Equal(map, context.FdoLayerManagerDefinition.TbdmmapPath);
            Assert.Equal("Water:True:True Gas:False:True", Layers(Assert.Single(context.FdoLayerManagerDefinition.Settings)));
        }

        [Fact]
        public void SaveAndOpenBringTheSettingsInLineWithTheMap()
        {
            controller.CreateFile(Map("Water:false:false", "Gas:true:true"));
            var path = Path.Combine(folder, "plan.flmc");
            controller.SaveFile(context, path);
            // The map is rewritten after saving, with Water and Sewer and without Gas. The reload
            // must drop Gas, keep the stored false/false for Water, and add Sewer as True:True
            // even though this map lists it as false:false.
            Map("Water:true:true", "Sewer:false:false");

            controller.LoadFile(path);
            // A save without a path writes back to the loaded file, so that file then holds the
            // version element and Sewer, and each of the two saves raises FileSaved.
            controller.SaveFile(context);

            Assert.Contains("<FdoVersion>1.0.0</FdoVersion>", File.ReadAllText(path));
            Assert.Contains("<Name>Sewer</Name>", File.ReadAllText(path));
            Assert.Equal("Water:False:False Sewer:True:True", Layers(context.FdoLayerManagerDefinition.Settings.Single()));
            Assert.Equal(new[] { Resources.ContextController_FileSaved, Resources.ContextController_FileSaved }, messages);
        }

        [Fact]
        public void OpenOfAFileWithoutAMapKeepsItsSettingsWhateverMapWasOpenBefore()
        {
            controller.CreateFile(Map("Gas:true:true"));
            // Clearing the map path before saving gives a file with no map. Its single Gas setting
            // must then survive the load, even though a Water map was created in between.
            context.FdoLayerManagerDefinition.TbdmmapPath = null;
            var path = Path.Combine(folder, "plain.flmc");
            controller.SaveFile(context, path);
            controller.CreateFile(Map("Water:true:true"));

            controller.LoadFile(path);

            Assert.Equal("Gas:True:True", Layers(context.FdoLayerManagerDefinition.Settings.Single()));
        }

        [Fact]
        public void OpenOfALaymanFileConvertsItsSettingFiles()
        {
            var map = Map("Water:true:true");
            Write("day.laysel", "<MgLayerSettings><Name>Day</Name><MapLayer><Name>Water</Name><Selectable>false</Selectable><Visible>true</Visible></MapLayer></MgLayerSettings>");
            var layman = Write("old.layman", "<MgLayerMan><Name>Old</Name><MapLayer><Name>a</Name><ResourceId>day.laysel</ResourceId></MapLayer></MgLayerMan>");

            // The layman entry points through its ResourceId to day.laysel in the same folder. The
            // setting's name and layer states come from that file, and the map passed in becomes
            // the definition's map.
            var definition = controller.ConvertLaymanFile(layman, map);

            Assert.Equal(map, definition.TbdmmapPath);
            Assert.Equal("Day", definition.Settings.Single().Name);
            Assert.Equal("Water:False:True", Layers(definition.Settings[0]));
            Assert.Equal(new[] { Resources.ContextController_InfoFileWillBeConverted }, messages);
        }

        [Fact]
        public void SettingsAreAddedFromTheMapAndRemovedWhenHeld()
        {
            controller.CreateFile(Map("Water:true:true"));

            // AddSetting adds a second setting next to the one CreateFile made. RemoveSetting
            // returns true the first time and false once the setting is gone.
            var added = controller.AddSetting();

            Assert.Equal(2, context.FdoLayerManagerDefinition.Settings.Count);
            Assert.True(controller.RemoveSetting(added));
            Assert.False(controller.RemoveSetting(added));
        }

        [Fact]
        public void AFileOfANewerVersionIsRefusedWithAMessage()
        {
            // Loading version 1.1 leaves the definition null and raises exactly one message, the
            // newer-version error.
            var path = Write("new.flmc", "<FdoLayerManagerDefinition><FdoVersion>1.1</FdoVersion></FdoLayerManagerDefinition>");

            controller.LoadFile(path);

            Assert.Null(context.FdoLayerManagerDefinition);
            Assert.Equal(new[] { Resources.ErrFileWasCreatedInNewerVersion }, messages);
        }
    }
}
