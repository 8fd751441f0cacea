/*
 * Tests creating temporary layers from a feature form, and the administration page that manages
 * the symbol repository and the stored symbols. Each form test opens the form of a feature class
 * for chosen FIDs and replays clicks: a context-menu path first, then dialog controls. It then
 * reads back the single new map layer, meaning its feature class, its filter and, through the
 * resource service, its layer definition XML. Before the form opens, the test writes the settings
 * the plug-in reads: REPOPATH, ALLOW_USER_SYMBOLS and SYMBOLS entries in the document, either
 * global or per user, and LAST_USED_COLOR per user in the application settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Gis.Map.Platform;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Settings;
using BELDERIX.IM.DisplayTools.TemporaryLayer.Admin;
using Belderix.Host;
using OSGeo.MapGuide;
using Xunit;

namespace BELDERIX.IM.DisplayTools.TemporaryLayer.Tests
{
    /// <summary>
    /// Each test opens a new drawing and document with the classes of Document.sql (WA_PIPE; the
    /// utility class WA_HYDRANT with its geometry WA_HYDRANT_G) in the host. The licence server
    /// refuses, so the form plug-in and the administration page are opened past their checks, as the
    /// host opens licensed ones.
    /// </summary>
    public class TemporaryLayerTests : IDisposable
    {
        /// <summary>
        /// A line symbol file for the repository. On Add, its DefaultName "Red pipe" becomes the
        /// stored setting's name. A layer drawn from it carries the symbol RED_PIPE, with the COLOR
        /// override value replaced by the stored or chosen colour.
        /// </summary>
        private const string Symbol = "<BELDERIX.DisplayDefinition><Version>1.0.1</Version><Type>Line</Type><DefaultName>Red pipe</DefaultName>" +
            "<SymbolInstance><SimpleSymbolDefinition><Name>RED_PIPE</Name></SimpleSymbolDefinition><ParameterOverrides><Override><ParameterIdentifier>COLOR</ParameterIdentifier>" +
            "<ParameterValue>FF000000</ParameterValue></Override></ParameterOverrides></SymbolInstance></BELDERIX.DisplayDefinition>";

        private readonly StringWriter output = new StringWriter();

        private readonly HostSession session;

        public TemporaryLayerTests()
        {
            session = new HostSession(output);
            session.Start(null);
            session.LoadAssemblies(new[] { typeof(FeatureSelectionPlugin).Assembly.Location });
            using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream("Document.sql")))
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql.ReadToEnd();
                command.ExecuteNonQuery();
            }
        }

        public void Dispose() => session.Stop();

        private TBConnection Connection => session.Document.Connection;

        private SettingsBase Settings => session.Document.Settings;

        private static MgResourceService Resources => (MgResourceService)AcMapServiceFactory.GetService(MgServiceType.ResourceService);

        private static MgLayerCollection Layers => AcMapMap.GetCurrentMap().GetLayers();

        /// <summary>
        /// Parses the layer definition of the only map layer; Single makes any test fail that
        /// leaves no layer or more than one.
        /// </summary>
        private static XElement LayerContent => XElement.Parse(Resources.GetResourceContent(((AcMapLayer)Layers.Single()).GetLayerDefinition()).ToString());

        /// <summary>
        /// Each call passes a new plug-in instance, so nothing carries over between calls. The
        /// two-form test instead passes one shared instance.
        /// </summary>
        private void ShowForm(string featureClass, long[] fids, params string[] clicks) =>
            session.ShowForm(session.Document.Dialogs.Item(Connection.FeatureClasses[featureClass]), new[] { new FeatureSelectionPlugin() }, fids, clicks);

        private string RepositoryWithRedPipe()
        {
            // Each call makes a new random folder holding redpipe.xml and stores its path globally
            // as REPOPATH. The path is returned so a test can compare it with what the admin page
            // saves.
            var repo = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            File.WriteAllText(Path.Combine(repo, "redpipe.xml"), Symbol);
            Settings.Write("BELDERIX.DISPLAYTOOLS", "REPOPATH", Dependency.Global, repo);
            return repo;
        }

        [Fact]
        public void CreateLayerFromSelectionDrawsTheFormsFeaturesWithoutTheUserSymbolItems()
        {
            ShowForm("WA_PIPE", new[] { 5L, 6L }, "Temporary Layers/Create Temporary Layer from Selection", "OK");

            // The form shows chosen FIDs, so the layer lists them (and says so).
            Assert.Contains("replaced by a queryString", output.ToString());
            var layer = (AcMapLayer)Layers.Single();
            Assert.Equal("WA_PIPE", layer.GetFeatureClassName());
            Assert.Equal("FID in (5,6)", layer.GetFilter());
            // Without ALLOW_USER_SYMBOLS, the menu lists only these three entries and none for
            // user defined symbols.
            Assert.Contains("Context menu Temporary Layers: Create Temporary Layer from Selection, User defined standard, User defined standard, color selection\n", output.ToString().Replace("\r", ""));
        }

        [Fact]
        public void AnAttributeTableDrawsTheGeometryOfItsUtility()
        {
            // Row 20 is an attribute row. The layer is drawn on WA_HYDRANT_G and filtered to FID
            // 30, the geometry row that the test data links to row 20.
            ShowForm("WA_HYDRANT", new[] { 20L }, "Temporary Layers/Create Temporary Layer from Selection", "OK");

            var layer = (AcMapLayer)Layers.Single();
            Assert.Equal("WA_HYDRANT_G", layer.GetFeatureClassName());
            Assert.Equal("FID in (30)", layer.GetFilter());
        }

        [Fact]
        public void AfterAnAttributeTableTheSamePlugInDrawsAFeatureClassFromItself()
        {
            var plugIn = new FeatureSelectionPlugin();
            // The same plug-in instance first serves the utility form and then a plain class form.
            // The second layer must be drawn on WA_PIPE itself, not on a geometry class carried
            // over from the first form.
            session.ShowForm(session.Document.Dialogs.Item(Connection.FeatureClasses["WA_HYDRANT"]), new[] { plugIn }, new[] { 20L }, new[] { "Temporary Layers/Create Temporary Layer from Selection", "OK" });
            session.ShowForm(session.Document.Dialogs.Item(Connection.FeatureClasses["WA_PIPE"]), new[] { plugIn }, new[] { 5L }, new[] { "Temporary Layers/Create Temporary Layer from Selection", "OK" });

            Assert.Equal(new[] { "WA_HYDRANT_G", "WA_PIPE" }, Layers.Cast<AcMapLayer>().Select(l => l.GetFeatureClassName()).OrderBy(n => n));
        }

        [Fact]
        public void UserDefinedStandardDrawsTheLibrarysSymbolOfTheClassKind()
        {
            ShowForm("WA_PIPE", new[] { 5L }, "Temporary Layers/User defined standard", "OK");

            // With no repository symbol chosen, the standard entry draws the library's default
            // line symbol.
            Assert.Equal("NORLAVAN_LINE_DEFAULT", (string)LayerContent.Descendants("SimpleSymbolDefinition").Single().Element("Name"));
            Assert.Equal("FID in (5)", ((AcMapLayer)Layers.Single()).GetFilter());
        }

        [Fact]
        public void UserDefinedStandardWithColourDrawsItInTheLastColourUsedAndKeepsIt()
        {
            // The colour is stored per user in the application settings. The layer's COLOR
            // override must take this value, and the key is written back again afterwards.
            session.Document.ApplicationObject.Settings.Write("BELDERIX.DISPLAYTOOLS", "LAST_USED_COLOR", Dependency.User, "FF0000FF");

            ShowForm("WA_PIPE", new[] { 5L }, "Temporary Layers/User defined standard, color selection", "createLayerButton");

            var color = LayerContent.Descendants("Override").Single(o => (string)o.Element("ParameterIdentifier") == "COLOR");
            Assert.Equal("FF0000FF", (string)color.Element("ParameterValue"));
            // Stored again under the user, where the next click reads it (the one row of the key).
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = "SELECT COUNT(*) FROM TB_SETTINGS WHERE ITEMKEY = 'LAST_USED_COLOR'";
                // Exactly one row for the key shows that writing it back replaced the user's value
                // and added no second row.
                Assert.Equal(1L, Convert.ToInt64(command.ExecuteScalar()));
            }
        }

        [Fact]
        public void UserDefinedSymbolDrawsTheChosenSymbolOfTheRepositoryInItsColour()
        {
            RepositoryWithRedPipe();
            Settings.Write("BELDERIX.DISPLAYTOOLS", "ALLOW_USER_SYMBOLS", Dependency.Global, true);
            // A stored symbol is a list of "key: value" strings. FileName points into the
            // repository, and Color replaces the file's COLOR value when the layer is drawn.
            Settings.Write("BELDERIX.DISPLAYTOOLS.SYMBOLS", "Red pipe", Dependency.Global, new[] { "Name: Red pipe", "Type: Line", "FileName: redpipe.xml", "IsDefault: False", "Color: FFFF0000" });

            ShowForm("WA_PIPE", new[] { 5L }, "Temporary Layers/User defined symbol", "cbxSymbols=Red pipe", "createLayerButton");

            Assert.Equal("RED_PIPE", (string)LayerContent.Descendants("SimpleSymbolDefinition").Single().Element("Name"));
            // Only one ParameterValue is left, the stored FFFF0000, which has replaced the file's
            // FF000000.
            Assert.Equal("FFFF0000", (string)LayerContent.Descendants("ParameterValue").Single());
        }

        [Fact]
        public void ASymbolStoredForAllAndForTheUserIsReadOnceInTheUsersColour()
        {
            RepositoryWithRedPipe();
            Settings.Write("BELDERIX.DISPLAYTOOLS", "ALLOW_USER_SYMBOLS", Dependency.Global, true);
            Settings.Write("BELDERIX.DISPLAYTOOLS.SYMBOLS", "Red pipe", Dependency.Global, new[] { "Name: Red pipe", "Type: Line", "FileName: redpipe.xml", "IsDefault: False", "Color: FFFF0000" });
            // The same name is stored globally in red and for the user in blue. The result must be
            // one symbol, drawn in the user's blue.
            Settings.Write("BELDERIX.DISPLAYTOOLS.SYMBOLS", "Red pipe", Dependency.User, new[] { "Name: Red pipe", "Type: Line", "FileName: redpipe.xml", "IsDefault: False", "Color: FF0000FF" });

            ShowForm("WA_PIPE", new[] { 5L }, "Temporary Layers/User defined symbol", "cbxSymbols=Red pipe", "createLayerButton");

            Assert.Equal("FF0000FF", (string)LayerContent.Descendants("ParameterValue").Single());
        }

        [Fact]
        public void UserDefinedSymbolWithColourDrawsTheChosenSymbolInTheLastColourUsed()
        {
            RepositoryWithRedPipe();
            Settings.Write("BELDERIX.DISPLAYTOOLS", "ALLOW_USER_SYMBOLS", Dependency.Global, true);
            Settings.Write("BELDERIX.DISPLAYTOOLS.SYMBOLS", "Red pipe", Dependency.Global, new[] { "Name: Red pipe", "Type: Line", "FileName: redpipe.xml", "IsDefault: False", "Color: FFFF0000" });
            // In the colour-selection variant, the last used colour (green) overrides the red
            // stored with the symbol.
            session.Document.ApplicationObject.Settings.Write("BELDERIX.DISPLAYTOOLS", "LAST_USED_COLOR", Dependency.User, "FF00FF00");

            ShowForm("WA_PIPE", new[] { 5L }, "Temporary Layers/User defined symbol, color selection", "cbxSymbols=Red pipe", "createLayerButton");

            Assert.Equal("RED_PIPE", (string)LayerContent.Descendants("SimpleSymbolDefinition").Single().Element("Name"));
            Assert.Equal("FF00FF00", (string)LayerContent.Descendants("ParameterValue").Single());
        }

        [Fact]
        public void SaveStoresTheRepositoryAndTheUserSymbolFlag()
        {
            var repo = RepositoryWithRedPipe();

            // btnSave followed by OK stores what the page loaded. With only REPOPATH stored,
            // ALLOW_USER_SYMBOLS is written as False.
            session.UseDocumentAdminPage(new OptionPageCustomLayers { Document = session.Document }, new[] { "btnSave", "OK" });

            // The page shows what is stored (no user symbols yet) and stores it as shown.
            Assert.Contains("Connection has been saved", output.ToString());
            Assert.Equal(repo, Settings.ReadString("BELDERIX.DISPLAYTOOLS", "REPOPATH", Dependency.All));
            Assert.Equal("False", Settings.ReadString("BELDERIX.DISPLAYTOOLS", "ALLOW_USER_SYMBOLS", Dependency.All));
        }

        [Fact]
        public void AddStoresASymbolOfTheRepositoryUnderItsDefaultName()
        {
            RepositoryWithRedPipe();

            session.UseDocumentAdminPage(new OptionPageCustomLayers { Document = session.Document },
                new[] { "btnAdd", "fileCheckbox=redpipe.xml", "ColorCombobox=Blue", "saveButton" });

            Assert.Equal(new[] { "Name: Red pipe", "Type: Line", "FileName: redpipe.xml", "IsDefault: False", "Color: FF0000FF" },
                Settings.ReadCollectionString("BELDERIX.DISPLAYTOOLS.SYMBOLS", "Red pipe", Dependency.All));
        }

        [Fact]
        public void RemoveDeletesTheSelectedSymbol()
        {
            RepositoryWithRedPipe();
            Settings.Write("BELDERIX.DISPLAYTOOLS.SYMBOLS", "Red pipe", Dependency.Global, new[] { "Name: Red pipe", "Type: Line", "FileName: redpipe.xml", "IsDefault: False", "Color: FFFF0000" });

            // ROW= selects the row named Red pipe before Remove. The entry must then be gone for
            // every dependency.
            session.UseDocumentAdminPage(new OptionPageCustomLayers { Document = session.Document }, new[] { "ROW=Red pipe", "btnRemove" });

            Assert.False(Settings.Exists("BELDERIX.DISPLAYTOOLS.SYMBOLS", "Red pipe", Dependency.All));
        }

        [Fact]
        public void EditStoresTheSymbolInTheNewColour()
        {
            RepositoryWithRedPipe();
            Settings.Write("BELDERIX.DISPLAYTOOLS.SYMBOLS", "Red pipe", Dependency.Global, new[] { "Name: Red pipe", "Type: Line", "FileName: redpipe.xml", "IsDefault: False", "Color: FFFF0000" });

            // OPENROW= opens the row for editing. Only its colour changes, from FFFF0000 to
            // FF0000FF.
            session.UseDocumentAdminPage(new OptionPageCustomLayers { Document = session.Document }, new[] { "OPENROW=Red pipe", "ColorCombobox=Blue", "saveButton" });

            Assert.Equal(new[] { "Name: Red pipe", "Type: Line", "FileName: redpipe.xml", "IsDefault: False", "Color: FF0000FF" },
                Settings.ReadCollectionString("BELDERIX.DISPLAYTOOLS.SYMBOLS", "Red pipe", Dependency.All));
        }

        [Fact]
        public void ImportWritesTheNewSettingsAndExportWritesThemBack()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var import = Path.Combine(folder, "in.dts");
            var export = Path.Combine(folder, "out.dts");
            // The import holds one valid setting and one whose Type is Nothing. Only Red pipe is
            // stored and exported again.
            File.WriteAllText(import, "<BELDERIX.DISPLAYDEFINITION.EXPORT><Version>1.0.1</Version><REPOPATH>/tmp</REPOPATH><ALLOW_USER_SYMBOLS>True</ALLOW_USER_SYMBOLS><Settings>" +
                "<Setting><Name>Red pipe</Name><Type>Line</Type><FileName>redpipe.xml</FileName><IsDefault>True</IsDefault><Color>FFFF0000</Color></Setting>" +
                "<Setting><Name>Broken</Name><Type>Nothing</Type><FileName>x.xml</FileName><IsDefault>False</IsDefault><Color>FF000000</Color></Setting></Settings></BELDERIX.DISPLAYDEFINITION.EXPORT>");

            session.UseDocumentAdminPage(new OptionPageCustomLayers { Document = session.Document },
                new[] { "btnImport", import, "OK", "OK", "btnExport", export, "OK" });

            Assert.Contains("successfully loaded", output.ToString());
            Assert.Equal("/tmp", Settings.ReadString("BELDERIX.DISPLAYTOOLS", "REPOPATH", Dependency.All));
            Assert.Equal(new[] { "Name: Red pipe", "Type: Line", "FileName: redpipe.xml", "IsDefault: True", "Color: FFFF0000" },
                Settings.ReadCollectionString("BELDERIX.DISPLAYTOOLS.SYMBOLS", "Red pipe", Dependency.All));
            var exported = XElement.Load(export);
            Assert.Equal("True", (string)exported.Element("ALLOW_USER_SYMBOLS"));
            // The export keeps the imported flag as True and lists only the symbol that was
            // stored.
            Assert.Equal(new[] { "Red pipe" }, exported.Descendants("Setting").Select(e => (string)e.Element("Name")));
        }
    }
}
