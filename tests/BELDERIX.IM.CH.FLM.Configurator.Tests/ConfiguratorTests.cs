/*
 * The tests build map files and older layer manager files in a temporary folder and drive the
 * ContextController as the main window does. They inspect the one FdoDataContext the controller
 * handed out at construction, which create and load fill in. Messages the controller reports are
 * collected in a list, so tests can compare them with the exact resource strings. The paths
 * covered are new, save, open, conversion of older files, adding and removing settings, and the
 * refusals for bad input.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BELDERIX.IM.CH.FDOLayerManager;
using BELDERIX.IM.CH.FDOLayerManager.Controller;
using BELDERIX.IM.CH.FDOLayerManager.Exceptions;
using BELDERIX.IM.CH.FDOLayerManager.Model;
using BELDERIX.IM.CH.FDOLayerManager.Properties;
using Xunit;

namespace BELDERIX.IM.CH.FLM.Configurator.Tests
{
    /// <summary>
    /// Drives the main window's jobs through the controller, as MainWindow calls it, on files in a
    /// temporary folder.
    /// </summary>
    public sealed class ConfiguratorTests : IDisposable
    {
        /// <summary>
        /// The folder is created during field initialisation, before the constructor body runs, and
        /// Dispose deletes it recursively.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "flm-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly List<string> messages = new List<string>();
        private readonly ContextController controller;
        private readonly FdoDataContext context;

        public ConfiguratorTests()
        {
            controller = new ContextController(messages.Add);
            // Taken once. The tests read this same object after CreateFile and LoadFile to see
            // what those calls put into it.
            context = controller.GetDataContext();
        }

        public void Dispose() => Directory.Delete(folder, true);

        private string Write(string name, string content)
        {
            var path = Path.Combine(folder, name);
            // Creates subfolders first, so names like "sets/day.laysel" can be written.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>
        /// Each argument is "Name:Selectable:Visible". For example, "Water:true:false" becomes a
        /// MapLayer Water that is selectable and not visible. The file name is always map.tbdmmap,
        /// so a second call overwrites the first map.
        /// </summary>
        private string Map(params string[] layers) => Write("map.tbdmmap",
            "<Map>" + string.Concat(layers.Select(l => l.Split(':')).Select(l =>
                $"<MapLayer><Name>{l[0]}</Name><Selectable>{l[1]}</Selectable><Visible>{l[2]}</Visible></MapLayer>")) + "</Map>");

        /// <summary>
        /// Formats each layer as "Name:Selectable:Visible". The flags print through bool.ToString,
        /// which gives "True" and "False".
        /// </summary>
        private static string Layers(FdoLayerManagerSetting setting) =>
            string.Join(" ", setting.Layers.Select(l => $"{l.Name}:{l.Selectable}:{l.Visible}"));

        [Fact]
        public void NewTakesOneSettingWithTheLayersOfTheChosenMap()
        {
            var map = Map("Water:true:true", "Gas:false:true");

            controller.CreateFile(map);

            var definition = context.FdoLayerManagerDefinition;
            Assert.Equal(map, definition.TbdmmapPath);
            Assert.Equal("", definition.Name);
            Assert.Equal("NewSetting", Assert.Single(definition.Settings).Name);
            // The layers appear in map order with the flags the map gave them.
            Assert.Equal("Water:True:True Gas:False:True", Layers(definition.Settings[0]));
        }

        [Fact]
        public void SaveWritesTheDefinitionWithTheProgramVersion()
        {
            controller.CreateFile(Map("Water:true:false"));
            context.FdoLayerManagerDefinition.Name = "Plan";
            var path = Path.Combine(folder, "plan.flmc");

            controller.SaveFile(context, path);

            var xml = File.ReadAllText(path);
            Assert.Contains("<FdoVersion>1.0.0</FdoVersion>", xml);
            Assert.Contains("<Name>Plan</Name>", xml);
            Assert.Contains("<Name>Water</Name>", xml);
            // Exactly one message is reported: the save confirmation.
            Assert.Equal(new[] { Resources.ContextController_FileSaved }, messages);
        }

        [Fact]
        public void OpenBringsTheSettingsInLineWithTheMap()
        {
            controller.CreateFile(Map("Water:false:false", "Gas:true:true"));
            var path = Path.Combine(folder, "plan.flmc");
            controller.SaveFile(context, path);
            // The map is rewritten after saving: Water now has true:true, Gas is gone and Sewer is
            // new with false:false.
            Map("Water:true:true", "Sewer:false:false");

            controller.LoadFile(path);

            Assert.Equal(path, context.FilePath);
            // Water keeps its saved False:False and Gas is dropped. Sewer is added as True:True
            // even though the map gives it false:false.
            Assert.Equal("Water:False:False Sewer:True:True", Layers(context.FdoLayerManagerDefinition.Settings.Single()));
        }

        [Fact]
        public void OpenOfALaymanFileConvertsItsSettingFiles()
        {
            var map = Map("Water:true:true");
            // The older file refers to the two setting files by their relative ResourceId under
            // the sets subfolder.
            Write("sets/day.laysel", "<MgLayerSettings version=\"1.0\"><Name>Day</Name><MapLayer><Name>Water</Name><Selectable>false</Selectable><Visible>true</Visible></MapLayer></MgLayerSettings>");
            Write("sets/night.laysel", "<MgLayerSettings version=\"1.0\"><Name>Night</Name><MapLayer><Name>Water</Name><Selectable>false</Selectable><Visible>false</Visible></MapLayer></MgLayerSettings>");
            var layman = Write("old.layman", "<MgLayerMan version=\"1.0\"><Name>Old</Name><MapLayer><Name>a</Name><ResourceId>sets/day.laysel</ResourceId></MapLayer><MapLayer><Name>b</Name><ResourceId>sets/night.laysel</ResourceId></MapLayer></MgLayerMan>");

            // The conversion returns a definition. It is saved and reopened so that the checks run
            // on what was loaded from disk.
            var definition = controller.ConvertLaymanFile(layman, map);
            var path = Path.Combine(folder, "old.flmc");
            controller.SaveFile(definition, path);
            controller.LoadFile(path);

            definition = context.FdoLayerManagerDefinition;
            Assert.Equal("Old", definition.Name);
            Assert.Equal(map, definition.TbdmmapPath);
            Assert.Equal(new[] { "Day", "Night" }, definition.Settings.Select(s => s.Name));
            // The Night setting gives Water selectable false and visible false.
            Assert.Equal("Water:False:False", Layers(definition.Settings[1]));
        }

        [Fact]
        public void SettingsAreAddedFromTheMapAndRemovedWhenHeld()
        {
            controller.CreateFile(Map("Water:true:true"));

            var added = controller.AddSetting();

            Assert.Equal(2, context.FdoLayerManagerDefinition.Settings.Count);
            Assert.Equal("Water:True:True", Layers(added));
            // Removal returns true for a setting the definition holds and false for a new one it
            // does not hold.
            Assert.True(controller.RemoveSetting(added));
            Assert.False(controller.RemoveSetting(new FdoLayerManagerSetting()));
            Assert.Single(context.FdoLayerManagerDefinition.Settings);
        }

        [Fact]
        public void AMapThatIsNoXmlGivesANewDefinitionWithoutSetting()
        {
            // A map that is not XML gives an empty definition instead of an exception.
            controller.CreateFile(Write("broken.tbdmmap", "no xml"));

            Assert.Empty(context.FdoLayerManagerDefinition.Settings);
        }

        [Fact]
        public void AFileOfANewerVersionIsRefusedWithAMessage()
        {
            var path = Write("new.flmc", "<FdoLayerManagerDefinition><FdoVersion>2.0.0</FdoVersion><Name>New</Name></FdoLayerManagerDefinition>");

            controller.LoadFile(path);

            // The refused load leaves no definition in the context.
            Assert.Null(context.FdoLayerManagerDefinition);
            Assert.Equal(new[] { Resources.ErrFileWasCreatedInNewerVersion }, messages);
        }

        [Fact]
        public void SaveInPlaceNeedsAnExistingFile()
        {
            controller.CreateFile(Map("Water:true:true"));

            // After CreateFile the context has no file path, so saving in place throws.
            Assert.Throws<InvalidFilePathException>(() => controller.SaveFile(context));
        }
    }
}
