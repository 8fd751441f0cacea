/*
 * Runs module commands in a host session with the modules loaded, each test instance owning a new
 * drawing and a temp folder that Dispose deletes. Dialog commands take control names and values as
 * arguments, so a dialog is filled in and pressed from text. Dynamic-label tests create two
 * features, load a display model from XML in the folder and read the resulting MText from model
 * space. The other tests check the export to a drawing, the version overview, option pages, the
 * choice of ribbon tab and logout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Gis.Map.Platform;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.API.Licensing.Authentication.Models;
using BELDERIX.API.Licensing.Authentication.Storage;
using BELDERIX.IM.API.Authentication;
using BELDERIX.IM.API.Interlis2OID;
using BELDERIX.IM.API.Modules.Constants;
using BELDERIX.IM.API.Modules.Ribbons;
using BELDERIX.IM.API.Modules.VersionOverview;
using Belderix.Host;
using Xunit;
using AcApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace BELDERIX.IM.API.Modules.Tests
{
    /// <summary>Each test starts the host with this part loaded and a new drawing and document open.</summary>
    public class ModulesTests : IDisposable
    {
        /// <summary>A display model with one label layer: LABEL_TEXT of the features of KIND 'A', up to scale 2000.</summary>
        private const string LabelDisplayModel = @"<DisplayModel><Map><Definition Units=""1""/><Layer>
  <DisplayModelMapLayerType><MapLayer Name=""TB:GB_LABEL""/></DisplayModelMapLayerType>
  <VectorLayerDefinition><VectorScaleRange MinScale=""0"" MaxScale=""2000""><CompositeTypeStyle><CompositeRule>
    <Filter>""KIND"" = 'A'</Filter>
    <CompositeSymbolization><SymbolInstance><SimpleSymbolDefinition><Graphics><Text/></Graphics>
      <ParameterDefinition><Parameter DataType=""Content"" DefaultValue=""LABEL_TEXT""/><Parameter DataType=""FontHeight"" DefaultValue=""2.5""/></ParameterDefinition>
    </SimpleSymbolDefinition><SizeContext>DeviceUnits</SizeContext></SymbolInstance></CompositeSymbolization>
  </CompositeRule></CompositeTypeStyle></VectorScaleRange></VectorLayerDefinition>
</Layer></Map></DisplayModel>";

        /// <summary>
        /// Two points with all label fields; only the first has KIND A, so the display model's
        /// filter labels it alone, with Hello.
        /// </summary>
        private const string LabelFeatures = "MAPFEATURE TB:GB_LABEL \"POINT (10 20)\" FID=1 KIND=A LABEL_TEXT=Hello HORIZONTAL_ALIGNMENT=Center VERTICAL_ALIGNMENT=Bottom "
            + "\"POINT (30 40)\" FID=2 KIND=B LABEL_TEXT=Other HORIZONTAL_ALIGNMENT=Left VERTICAL_ALIGNMENT=Top";

        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "h021-" + Guid.NewGuid().ToString("N"));

        public ModulesTests()
        {
            Directory.CreateDirectory(folder);
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(ModulesConstants).Assembly.Location });
            session.Start(null);
        }

        public void Dispose() => Directory.Delete(folder, true);

        private List<MText> Labels()
        {
            // ToList runs inside the using block, so every object is read before the transaction
            // is disposed.
            using (var tr = AcHelper.TM().StartTransaction())
            {
                var blockTable = (BlockTable)tr.GetObject(AcHelper.DB().BlockTableId, OpenMode.ForRead);
                var modelSpace = (BlockTableRecord)tr.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead);
                return modelSpace.Cast<ObjectId>().Select(id => tr.GetObject(id, OpenMode.ForRead)).OfType<MText>().ToList();
            }
        }

        private void LoadLabelDisplayModel()
        {
            File.WriteAllText(Path.Combine(folder, "labels.xml"), LabelDisplayModel);
            // The path is quoted so spaces in the temp folder do not split the argument.
            session.Execute($"DISPLAYMODEL \"{Path.Combine(folder, "labels.xml")}\"");
        }

        [Fact]
        public void DynamicLabelsDrawTheTextOfTheFeaturesTheRuleSelectsAndHideTheMapLayer()
        {
            session.Execute(LabelFeatures);
            LoadLabelDisplayModel();
            // Scale 500 lies inside the model's range of 0 to 2000.
            session.Execute("AC_DYNAMICLABELS 500");

            var label = Assert.Single(Labels());
            Assert.Equal(("Hello", "TB:GB_LABEL"), (label.Contents, label.Layer));
            // Drawing the labels hides the map layer they come from and sets the view scale to
            // 500.
            Assert.False(session.MapLayers["TB:GB_LABEL"].Visible);
            Assert.Equal(500, AcMapMap.GetCurrentMap().GetViewScale(), 6);
        }

        [Fact]
        public void DynamicLabelsTakeTheTextOfALaterSymbolInstance()
        {
            session.Execute(LabelFeatures);
            // An empty symbol instance is put before the text one, so the text must be taken from
            // the later instance.
            File.WriteAllText(Path.Combine(folder, "labels.xml"), LabelDisplayModel.Replace("<CompositeSymbolization>",
                "<CompositeSymbolization><SymbolInstance><SimpleSymbolDefinition><Graphics/></SimpleSymbolDefinition><SizeContext>DeviceUnits</SizeContext></SymbolInstance>"));
            session.Execute($"DISPLAYMODEL \"{Path.Combine(folder, "labels.xml")}\"");
            session.Execute("AC_DYNAMICLABELS 500");

            Assert.Equal("Hello", Assert.Single(Labels()).Contents);
        }

        [Fact]
        public void LabelsToggleWithTheirMapLayerAndDisablingErasesThem()
        {
            session.Execute(LabelFeatures);
            LoadLabelDisplayModel();
            session.Execute("AC_DYNAMICLABELS 500");

            // Toggling shows the map layer again and prints MgLayer On.
            session.Execute("AC_DYNAMICLABELS_TURNONOFF");
            Assert.True(session.MapLayers["TB:GB_LABEL"].Visible);
            Assert.Contains("MgLayer On", output.ToString());

            // Disabling erases the label texts and leaves the map layer visible.
            session.Execute("AC_DYNAMICLABELS_DISABLE");
            Assert.Empty(Labels());
            Assert.True(session.MapLayers["TB:GB_LABEL"].Visible);
        }

        [Fact]
        public void LabelsNeedADisplayModelAndAScaleRangeThatHoldsTheScale()
        {
            session.Execute(LabelFeatures);
            // Before any display model is loaded, the command prints this message.
            session.Execute("AC_DYNAMICLABELS 500");
            Assert.Contains("Display Model does not exists.", output.ToString());

            LoadLabelDisplayModel();
            // 5000 lies above MaxScale 2000, so no label is drawn and the map layer is not hidden.
            session.Execute("AC_DYNAMICLABELS 5000");
            Assert.Empty(Labels());
            Assert.True(session.MapLayers["TB:GB_LABEL"].Visible);
        }

        [Fact]
        public void MapToAcadExportsTheMapAtTheChosenScaleFromTheTemplateAndRestoresTheScale()
        {
            var template = Path.Combine(folder, "plan.dwt");
            var drawing = Path.Combine(folder, "plan.dwg");
            // The template is a text file; the exported drawing starts with its content and then
            // holds one line per entity.
            File.WriteAllText(template, "template");
            // The scale before the export, to show that it is restored after exporting at 250.
            var scale = Math.Round(AcMapMap.GetCurrentMap().GetViewScale());
            session.Execute("MAPFEATURE WA_PIPE \"LINESTRING (0 0, 3 4)\"");

            session.Execute($"AC_MAPTOACAD \"textBox_SelectDrawing_Template={template}\" \"textBox_FileLocation={drawing}\" checkBox_openAfterCreated=False radioButton_UseScale textBox_Scale=250 button_Export");

            var lines = File.ReadAllLines(drawing);
            Assert.Equal(2, lines.Length);
            Assert.Equal("template", lines[0]);
            // One polyline from 0,0,0 to 3,4,0 on layer WA_PIPE, after a first field that is not
            // checked.
            Assert.Matches("^\\S+ Polyline 0,0,0 3,4,0 WA_PIPE$", lines[1]);
            Assert.Contains("Command: Ac_MapToAcad_ProcessDrawing", output.ToString());
            Assert.Equal(scale, AcMapMap.GetCurrentMap().GetViewScale(), 6);
        }

        [Fact]
        public void MapToAcadWithAWindowOpensTheDrawingAndDrawsTheWindowOnItsLayer()
        {
            var drawing = Path.Combine(folder, "window.dwg");

            // No template, the current scale, a window from 10,10 to 60,40, opening the result and
            // drawing the window's extents.
            session.Execute($"AC_MAPTOACAD \"textBox_FileLocation={drawing}\" textBox_SelectDrawing_Template= radioButton_UseScaleActual radioButton_UseSelectedWindow 10,10 60,40 checkBox_openAfterCreated=True checkBox_DrawExtents=True button_Export");

            // The opened document is found by a name equal to the chosen path.
            var opened = AcApplication.DocumentManager.Cast<Autodesk.AutoCAD.ApplicationServices.Document>().Single(d => d.Name == drawing);
            using (var tr = opened.Database.TransactionManager.StartTransaction())
            {
                var blockTable = (BlockTable)tr.GetObject(opened.Database.BlockTableId, OpenMode.ForRead);
                var modelSpace = (BlockTableRecord)tr.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead);
                // The window is drawn as the only polyline, on layer Ac_MapToAcad_Extents.
                Assert.Equal("Ac_MapToAcad_Extents", Assert.Single(modelSpace.Cast<ObjectId>().Select(id => tr.GetObject(id, OpenMode.ForRead)).OfType<Polyline>()).Layer);
            }
        }

        [Fact]
        public void MapToAcadRefusesAFileWhoseExtensionIsNotTheChosenFormats()
        {
            var drawing = Path.Combine(folder, "plan.dxf");

            // A .dxf path with the default formats is rejected before the export starts, so no
            // file is written.
            session.Execute($"AC_MAPTOACAD textBox_SelectDrawing_Template= \"textBox_FileLocation={drawing}\" button_Export");

            Assert.Contains("Die angegebene Datei hat nicht die Endung", output.ToString());
            Assert.DoesNotContain("Export...", output.ToString());
            Assert.False(File.Exists(drawing));
        }

        [Fact]
        public void VersionInfoSavesTheOverviewAsHtml()
        {
            var file = Path.Combine(folder, "overview.html");

            session.Execute($"GB_VERSION_INFO btnCreateHTML \"{file}\"");

            var html = File.ReadAllText(file);
            Assert.Contains("<title>BELDERIX Versionsübersicht</title>", html);
            // Carriage returns are removed so the row matches whichever line ending the HTML uses;
            // the value is the server version of the document's connection.
            Assert.Contains($"<td>Oracle-Server Version:</td>\n<td>{session.Document.Connection.ServerVersion}</td>", html.Replace("\r", ""));
            Assert.Contains("<h2>Autodesk Products</h2>", html);
        }

        [Fact]
        public void OnlyTheEmailReportShowsTheUserInformation()
        {
            var controller = new VersionOverviewController(session.Application);

            // The email report marks the user block visible; the other report leaves it out
            // entirely.
            Assert.Contains("class=\"emailInformationVisible\"", controller.GetHtmlReport(true));
            Assert.DoesNotContain("emailInformation", controller.GetHtmlReport(false));
        }

        [Fact]
        public void AdminPageShowsTheOverviewAndACancelledSaveIsReportedAsAborted()
        {
            // No path is given for the save, which the output reports as aborted after the page
            // has printed the server version.
            session.Execute("ADMINOPTIONS AdminOptionPage SaveHTMLButton");

            Assert.Contains($"Server-Version : {session.Document.Connection.ServerVersion}", output.ToString());
            Assert.Contains("export aborted", output.ToString());
        }

        [Fact]
        public void OidOptionPageWritesTheTypeAndPrefixOfTheDocument()
        {
            // The option page values are written to the document settings, where Ili2OidChecker
            // reads them back.
            session.Execute("OPTIONS OptionPageIli2 oidTypeComboBox=STANDARDOID prefixTextBox=ch1234ab");

            new Ili2OidChecker().GetAndCheckOidTypeAndPrefix(session.Document.Settings, out var oidType, out var prefix);
            Assert.Equal((OidType.STANDARDOID, "ch1234ab"), (oidType, prefix));
        }

        [Fact]
        public void RibbonTabIsOneOfTheKnownTabs()
        {
            (bool, string) Ask(params string[] answers)
            {
                // Each call starts from an empty queue, so answers from an earlier call cannot
                // leak into it.
                Editor.Answers.Clear();
                answers.ToList().ForEach(Editor.Answers.Enqueue);
                return RibbonHelper.AskForRibbonTab();
            }

            // Only a known tab id is accepted; an unknown id or no answer gives false and an empty
            // string.
            Assert.Equal((true, "TAB_ID_GB_CH_TOOLS"), Ask("TAB_ID_GB_CH_TOOLS"));
            Assert.Equal((false, string.Empty), Ask("TAB_ID_OTHER"));
            Assert.Equal((false, string.Empty), Ask());
            // The tab is appended after a space; a null tab leaves the command unchanged.
            Assert.Equal("GBRIBBON_DYNAMICLABELS TAB_ID_GB_LABELS", RibbonHelper.GetAcRibbonLoadCommandWithTab("GBRIBBON_DYNAMICLABELS", "TAB_ID_GB_LABELS"));
            Assert.Equal("GBRIBBON_DYNAMICLABELS", RibbonHelper.GetAcRibbonLoadCommandWithTab("GBRIBBON_DYNAMICLABELS", null));
        }

        [Fact]
        public void LicenseInfoWarnsWhenTheLicensingAppIsNotInstalled()
        {
            // The licensing app is not installed in the host, so the command prints this warning.
            session.Execute("GB_LICENSE_INFO");

            Assert.Contains("Version overview not updated since BELDERIX.ID App was not found.", output.ToString());
        }

        [Fact]
        public void LogoutRemovesTheStoredIdAndSavesAndClosesTheDrawings()
        {
            var configHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // The stored id is written under the temp folder; the old value is put back in finally
            // so other tests keep their config home.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
            try
            {
                // The private static ClientId is read by reflection so the id is stored under the
                // same client id the controller reads.
                var clientId = (string)typeof(AuthenticationController).GetProperty("ClientId", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                Assert.True(new AuthenticationStorage(clientId).SaveBelderixId(new BelderixId("user@example.org")));
                var drawing = Path.Combine(folder, "Drawing1.dwg");

                // Logs out, saves the open drawing to the given path and closes every document.
                session.Execute($"GB_LOGOUTANDCLOSE \"{drawing}\"");

                Assert.Null(new AuthenticationController().GetBelderixId());
                Assert.True(File.Exists(drawing));
                Assert.Equal(0, AcApplication.DocumentManager.Count);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
            }
        }
    }
}
