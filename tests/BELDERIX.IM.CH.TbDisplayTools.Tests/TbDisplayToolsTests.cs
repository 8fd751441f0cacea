/*
 * Drives the display-tools plug-ins end to end through a HostSession. Each test sends text
 * commands (NODE, DOCMENU, FORM, DOCADMIN) that pick a tree node, open a form or an option page,
 * and click named menus and controls, then inspects what was produced. Layer tests read the
 * current map's layers and parse their layer definitions, fetched from the resource service, as
 * XML. Symbol tests seed settings under the BELDERIX.DISPLAYTOOLS themes and a temporary
 * repository folder, then read the stored strings back. Host messages go to a StringWriter that
 * the tests search, and xUnit builds a new instance, and so a freshly started session, for every
 * test.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Gis.Map.Platform;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Settings;
using Belderix.Host;
using OSGeo.MapGuide;
using Xunit;

namespace BELDERIX.IM.CH.TbDisplayTools.Tests
{
    /// <summary>
    /// Each test opens a new drawing and document with the classes of Document.sql (topic WATER:
    /// WA_PIPE, WA_VALVE; the utility class WA_HYDRANT with its geometry WA_HYDRANT_G) in the host, which
    /// attaches the part's plug-ins, and clicks their menus.
    /// </summary>
    public class TbDisplayToolsTests
    {
        /// <summary>
        /// Receives everything the host session writes, so tests can assert on message text such as
        /// "replaced by the FIDs" or the absence of "Message".
        /// </summary>
        private readonly StringWriter output = new StringWriter();

        private readonly HostSession session;

        public TbDisplayToolsTests()
        {
            // The session writes to the shared output writer, so any text the plug-ins report
            // lands where the assertions look for it.
            session = new HostSession(output);
            // Only the assembly holding FdoTools is loaded, and that is the part whose menus the
            // tests click.
            session.LoadAssemblies(new[] { typeof(FdoTools).Assembly.Location });
            session.Start(null);
            // The embedded Document.sql script creates the classes the tests name and is run in
            // one ExecuteNonQuery call on the started session's document connection.
            using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream("Document.sql")))
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql.ReadToEnd();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Read on each use from the session's current document, so it follows whatever document
        /// the session holds.
        /// </summary>
        private TBConnection Connection => session.Document.Connection;

        /// <summary>
        /// Used to fetch a layer definition's XML by its resource identifier, so tests can check
        /// symbol names and parameter overrides.
        /// </summary>
        private static MgResourceService Resources => (MgResourceService)AcMapServiceFactory.GetService(MgServiceType.ResourceService);

        /// <summary>
        /// Layers of the map current at the time of the call; Single() in the tests asserts that
        /// exactly one layer was added.
        /// </summary>
        private static MgLayerCollection Layers => AcMapMap.GetCurrentMap().GetLayers();

        [Fact]
        public void DefaultStylizationOfAFeatureClassNodeDrawsItsLayer()
        {
            // NODE selects the class node in the document tree, and DOCMENU then clicks the named
            // entry of that node's context menu.
            session.Execute("NODE CLASS WA_PIPE");
            session.Execute("DOCMENU FeatureClassNodeMenu \"Default Stylization\"");

            var layer = (AcMapLayer)Layers.Single();
            // Named after inserting, so the caption equal to the class name gets a "1" (as 038).
            Assert.Equal("WA_PIPE1", layer.Name);
            Assert.Equal("WA_PIPE", layer.GetFeatureClassName());
            // The definition resource is keyed by the class name, not by the layer caption, so it
            // stays "WA_PIPE" while the caption gets its "1".
            Assert.Equal("Library://WA_PIPE.LayerDefinition", layer.GetLayerDefinition().ToString());
        }

        [Fact]
        public void DefaultStylizationOfATopicDrawsItsClassesInAGroup()
        {
            session.Execute("NODE TOPIC WATER");
            session.Execute("DOCMENU TopicNodeMenu \"Default Stylization\"");

            // Any "Message" text in the output counts as a failure, so a topic stylization that
            // reports a problem fails even if layers appear.
            Assert.DoesNotContain("Message", output.ToString());
            // The group caption is "Water", not the topic name WATER.
            Assert.Equal("Water", AcMapMap.GetCurrentMap().GetLayerGroups().Single().Name);
            // Names are sorted before comparing because the order in which the layers are added is
            // not asserted.
            Assert.Equal(new[] { "WA_PIPE1", "WA_VALVE1" }, Layers.Select(l => l.Name).OrderBy(n => n));
            Assert.All(Layers, l => Assert.Equal("Water", l.Group.Name));
        }

        [Fact]
        public void DefaultStylizationOfAUtilityAttributeClassDrawsItsGeometryClassLimitedToItsRows()
        {
            session.Execute("NODE CLASS WA_HYDRANT");
            // The menu is addressed by the class name here, unlike the FeatureClassNodeMenu used
            // for the plain feature class.
            session.Execute("DOCMENU WA_HYDRANT \"Default Stylization\"");

            Assert.DoesNotContain("Message", output.ToString());
            var layer = (AcMapLayer)Layers.Single();
            // Unlike WA_PIPE1 above, this caption gets no "1" suffix.
            Assert.Equal("WA_HYDRANT", layer.Name);
            Assert.Equal("WA_HYDRANT_G", layer.GetFeatureClassName());
            // The filter keeps only those geometry rows g of WA_HYDRANT_G for which a WA_HYDRANT
            // attribute row exists whose FID equals the geometry row's FID_ATTR. The subquery
            // yields '1' for a match, so the comparison with '1' selects the row.
            Assert.Equal("TB_SQL ('select to_char(1) from WA_HYDRANT_G a where exists (select FID from WA_HYDRANT where a.FID_ATTR = FID) and a.FID = g.FID') = '1'", layer.GetFilter());
        }

        [Fact]
        public void CreateLayerFromSelectionDrawsTheFormsFeatures()
        {
            // FORM opens the WA_PIPE form on records 5 and 6, then clicks the menu path given in
            // quotes.
            session.Execute("FORM WA_PIPE 5,6 \"Temporary layers/Create Layer from Selection\"");

            // The form shows chosen FIDs, so the layer lists them (and says so).
            Assert.Contains("replaced by the FIDs", output.ToString());
            var layer = (AcMapLayer)Layers.Single();
            Assert.Equal("WA_PIPE", layer.GetFeatureClassName());
            // The chosen FIDs become the layer filter as a comma-separated list.
            Assert.Equal("FID in (5,6)", layer.GetFilter());
        }

        [Fact]
        public void UserStandardSymbolDrawsTheLibrarysSymbolOfTheClassKind()
        {
            session.Execute("FORM WA_PIPE 5 \"Temporary layers/User standard symbol\"");

            var layer = (AcMapLayer)Layers.Single();
            // The layer definition is parsed as XML so the symbol's name can be read from its
            // SimpleSymbolDefinition element.
            var content = XElement.Parse(Resources.GetResourceContent(layer.GetLayerDefinition()).ToString());
            Assert.Equal("NORLAVAN_LINE_DEFAULT", (string)content.Descendants("SimpleSymbolDefinition").Single().Element("Name"));
            // With one record chosen, the filter still uses the "in" list form.
            Assert.Equal("FID in (5)", layer.GetFilter());
        }

        [Fact]
        public void UserStandardSymbolWithColourDrawsItInTheLastColourUsed()
        {
            // The colour is written at User level before the form runs, and the command's
            // last-used colour is read from this entry.
            session.Document.Settings.Write("BELDERIX.DISPLAYTOOLS", "LAST_USED_COLOR", Dependency.User, "FF0000FF");

            // After the menu item, the trailing word clicks the createLayerButton of the dialog it
            // opens.
            session.Execute("FORM WA_PIPE 5 \"Temporary layers/User standard symbol with colour\" createLayerButton");

            var content = XElement.Parse(Resources.GetResourceContent(((AcMapLayer)Layers.Single()).GetLayerDefinition()).ToString());
            // Single() also asserts that the definition carries exactly one COLOR override.
            var color = content.Descendants("Override").Single(o => (string)o.Element("ParameterIdentifier") == "COLOR");
            Assert.Equal("FF0000FF", (string)color.Element("ParameterValue"));
        }

        [Fact]
        public void UserSymbolDrawsTheChosenSymbolOfTheRepositoryInItsColour()
        {
            var repo = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            // The repository file carries its own COLOR override, FF000000, which differs from the
            // colour of the stored setting below.
            File.WriteAllText(Path.Combine(repo, "redpipe.xml"), "<BELDERIX.DisplayDefinition><Version>1.0.1</Version><Type>Line</Type><DefaultName>Red pipe</DefaultName>" +
                "<SymbolInstance><SimpleSymbolDefinition><Name>RED_PIPE</Name></SimpleSymbolDefinition><ParameterOverrides><Override><ParameterIdentifier>COLOR</ParameterIdentifier>" +
                "<ParameterValue>FF000000</ParameterValue></Override></ParameterOverrides></SymbolInstance></BELDERIX.DisplayDefinition>");
            var settings = session.Document.Settings;
            settings.Write("BELDERIX.DISPLAYTOOLS", "REPOPATH", Dependency.Document, repo);
            // The repository folder and the ALLOW_USER_SYMBOLS switch are written at Document
            // level.
            settings.Write("BELDERIX.DISPLAYTOOLS", "ALLOW_USER_SYMBOLS", Dependency.Document, true);
            // A stored symbol is a list of "Key: value" strings kept under the symbol's name; its
            // Color entry is FFFF0000.
            settings.Write("BELDERIX.DISPLAYTOOLS.SYMBOLS", "Red pipe", Dependency.Document, new[] { "Name: Red pipe", "Type: Line", "FileName: redpipe.xml", "IsDefault: False", "Color: FFFF0000" });

            // "cbxSymbols=Red pipe" picks the symbol in the dialog's combo box by its stored name
            // before the layer is created.
            session.Execute("FORM WA_PIPE 5 \"Temporary layers/User symbol\" \"cbxSymbols=Red pipe\" createLayerButton");

            var content = XElement.Parse(Resources.GetResourceContent(((AcMapLayer)Layers.Single()).GetLayerDefinition()).ToString());
            Assert.Equal("RED_PIPE", (string)content.Descendants("SimpleSymbolDefinition").Single().Element("Name"));
            // Single() shows the file's FF000000 override was replaced by the setting's FFFF0000,
            // not added beside it.
            Assert.Equal("FFFF0000", (string)content.Descendants("ParameterValue").Single());
        }

        [Fact]
        public void AddStoresASymbolOfTheRepositoryUnderItsDefaultName()
        {
            var repo = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            // This file has no parameter overrides, so the stored colour can only come from the
            // dialog.
            File.WriteAllText(Path.Combine(repo, "redpipe.xml"), "<BELDERIX.DisplayDefinition><Version>1.0.1</Version><Type>Line</Type><DefaultName>Red pipe</DefaultName>" +
                "<SymbolInstance><SimpleSymbolDefinition><Name>RED_PIPE</Name></SimpleSymbolDefinition></SymbolInstance></BELDERIX.DisplayDefinition>");
            session.Document.Settings.Write("BELDERIX.DISPLAYTOOLS", "REPOPATH", Dependency.Document, repo);

            // Adds the checked repository file with the colour chosen in the combo box and saves;
            // picking Blue stores FF0000FF.
            session.Execute("DOCADMIN OptionPageCustomLayers btnAdd fileCheckbox=redpipe.xml ColorCombobox=Blue saveButton");

            // The entry is stored under the file's DefaultName, "Red pipe", not under its file
            // name.
            Assert.Equal(new[] { "Name: Red pipe", "Type: Line", "FileName: redpipe.xml", "IsDefault: False", "Color: FF0000FF" },
                session.Document.Settings.ReadCollectionString("BELDERIX.DISPLAYTOOLS.SYMBOLS", "Red pipe", Dependency.System));
        }

        [Fact]
        public void SaveStoresTheFolderChosenWithBrowse()
        {
            var repo = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

            // Browse receives the folder path, Save stores it and OK closes the dialog.
            session.Execute($"DOCADMIN OptionPageCustomLayers btnBrowse {repo} btnSave OK");

            Assert.Equal(repo, session.Document.Settings.ReadString("BELDERIX.DISPLAYTOOLS", "REPOPATH", Dependency.Document));
            // The switch is read back as the text "False".
            Assert.Equal("False", session.Document.Settings.ReadString("BELDERIX.DISPLAYTOOLS", "ALLOW_USER_SYMBOLS", Dependency.Document));
        }

        [Fact]
        public void EditStoresTheSymbolInTheNewColour()
        {
            var repo = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            File.WriteAllText(Path.Combine(repo, "redpipe.xml"), "<BELDERIX.DisplayDefinition><Version>1.0.1</Version><Type>Line</Type><DefaultName>Red pipe</DefaultName>" +
                "<SymbolInstance><SimpleSymbolDefinition><Name>RED_PIPE</Name></SimpleSymbolDefinition></SymbolInstance></BELDERIX.DisplayDefinition>");
            var settings = session.Document.Settings;
            settings.Write("BELDERIX.DISPLAYTOOLS", "REPOPATH", Dependency.Document, repo);
            // The symbol is seeded in red (FFFF0000) so the edit can be seen as a change of the
            // Color entry only.
            settings.Write("BELDERIX.DISPLAYTOOLS.SYMBOLS", "Red pipe", Dependency.Document, new[] { "Name: Red pipe", "Type: Line", "FileName: redpipe.xml", "IsDefault: False", "Color: FFFF0000" });

            // OPENROW opens the existing entry for editing; choosing Blue and saving rewrites it.
            session.Execute("DOCADMIN OptionPageCustomLayers \"OPENROW=Red pipe\" ColorCombobox=Blue saveButton");

            // The other four entries stay as seeded, and only Color changes from FFFF0000 to
            // FF0000FF.
            Assert.Equal(new[] { "Name: Red pipe", "Type: Line", "FileName: redpipe.xml", "IsDefault: False", "Color: FF0000FF" },
                settings.ReadCollectionString("BELDERIX.DISPLAYTOOLS.SYMBOLS", "Red pipe", Dependency.System));
        }

        [Fact]
        public void RemoveDeletesTheSelectedSymbol()
        {
            var settings = session.Document.Settings;
            // The repository is the temp folder and redpipe.xml is not created there, so removal
            // works on the stored entry alone.
            settings.Write("BELDERIX.DISPLAYTOOLS", "REPOPATH", Dependency.Document, Path.GetTempPath());
            settings.Write("BELDERIX.DISPLAYTOOLS.SYMBOLS", "Red pipe", Dependency.Document, new[] { "Name: Red pipe", "Type: Line", "FileName: redpipe.xml", "IsDefault: False", "Color: FFFF0000" });

            // ROW selects the entry in the page's list, then btnRemove deletes it.
            session.Execute("DOCADMIN OptionPageCustomLayers \"ROW=Red pipe\" btnRemove");

            Assert.False(settings.Exists("BELDERIX.DISPLAYTOOLS.SYMBOLS", "Red pipe", Dependency.System));
        }

        [Fact]
        public void ASymbolStoredForAllAndForTheUserIsReadOnce()
        {
            var settings = session.Document.Settings;
            var symbol = new[] { "Name: Red pipe", "Type: Line", "FileName: redpipe.xml", "IsDefault: False", "Color: FFFF0000" };
            settings.Write("BELDERIX.DISPLAYTOOLS", "REPOPATH", Dependency.Document, Path.GetTempPath());
            // The same symbol is written at both Document and User level.
            settings.Write("BELDERIX.DISPLAYTOOLS.SYMBOLS", "Red pipe", Dependency.Document, symbol);
            settings.Write("BELDERIX.DISPLAYTOOLS.SYMBOLS", "Red pipe", Dependency.User, symbol);

            var configuration = new Settings.Configuration();
            // ReadConfig gathers the symbol settings of the document, and the test expects the two
            // copies to yield one entry.
            configuration.ReadConfig(session.Document);

            Assert.Equal(new[] { "Red pipe" }, configuration.GetSettings().Select(s => s.Name));
        }

        [Fact]
        public void ImportWritesTheNewSettingsAndExportWritesThemBack()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var import = Path.Combine(folder, "in.dts");
            var export = Path.Combine(folder, "out.dts");
            // The import file holds two settings, and the one named Broken has the type Nothing.
            File.WriteAllText(import, "<BELDERIX.DISPLAYDEFINITION.EXPORT><Version>1.0.1</Version><REPOPATH>/tmp</REPOPATH><ALLOW_USER_SYMBOLS>True</ALLOW_USER_SYMBOLS><Settings>" +
                "<Setting><Name>Red pipe</Name><Type>Line</Type><FileName>redpipe.xml</FileName><IsDefault>True</IsDefault><Color>FFFF0000</Color></Setting>" +
                "<Setting><Name>Broken</Name><Type>Nothing</Type><FileName>x.xml</FileName><IsDefault>False</IsDefault><Color>FF000000</Color></Setting></Settings></BELDERIX.DISPLAYDEFINITION.EXPORT>");

            // One command imports the file, confirms, exports to a second file and confirms again,
            // so the export reflects what was just imported.
            session.Execute($"DOCADMIN OptionPageCustomLayers btnImport {import} OK btnExport {export} OK");

            // The entry of no known type is left out.
            Assert.Contains("3 entries imported.", output.ToString());
            var settings = session.Document.Settings;
            // The imported REPOPATH replaces the document's folder.
            Assert.Equal("/tmp", settings.ReadString("BELDERIX.DISPLAYTOOLS", "REPOPATH", Dependency.Document));
            Assert.Equal(new[] { "Name: Red pipe", "Type: Line", "FileName: redpipe.xml", "IsDefault: True", "Color: FFFF0000" },
                settings.ReadCollectionString("BELDERIX.DISPLAYTOOLS.SYMBOLS", "Red pipe", Dependency.System));
            var exported = XElement.Load(export);
            Assert.Equal("True", (string)exported.Element("ALLOW_USER_SYMBOLS"));
            Assert.Equal(new[] { "Red pipe" }, exported.Descendants("Setting").Select(e => (string)e.Element("Name")));
            // Single() shows the export holds only the Red pipe colour, so Broken was dropped and
            // not written back out.
            Assert.Equal("FFFF0000", (string)exported.Descendants("Color").Single());
        }
    }
}
