/*
 * Checks the shared export pieces without a database. A convert rule is written to JSON by one
 * ConvertRuleController and read back by a fresh one. The tests also cover the messages and empty
 * results after failed reads and writes, and how a feature class rule turns its short colour
 * indexes into colour objects. The last test checks that the map content manager's root export
 * menu is created once and then reused. Each test works on its own random temp paths, so no test
 * sees another's files.
 */
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.Map.IM.Forms;
using Belderix.Host;
using BELDERIX.IM.DWG.Export.Common.Config;
using BELDERIX.IM.DWG.Export.Common.ConvertRules;
using BELDERIX.IM.DWG.Export.Common.UI;
using Xunit;

namespace BELDERIX.IM.DWG.Export.Common.Tests
{
    public class ExportCommonTests
    {
        /// <summary>
        /// Each call gives a new random .json path in the temp folder without creating the file, so
        /// a path from here also serves as a file that does not exist.
        /// </summary>
        private static string TempFile() => Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".json");

        [Fact]
        public void WrittenConvertRuleIsStampedAndReadsBackWithItsLayersAndClasses()
        {
            // The rule holds one layer with one feature class rule, and JsonVersion is never set
            // here, yet the written file must carry "1.0".
            var path = TempFile();
            var rule = new ExportConvertRule { Name = "Water", TemplatePath = "template.dwt" };
            var layer = new LayerRule { LayerName = "WA_PIPE", LayerColor = 5, IsLocked = true };
            layer.AddFeatureClassRule(new FeatureClassRule { FeatureClassName = "WA_PIPE", ObjectColor = 3, WhereClause = "STATE = 1" });
            rule.AddLayerRule(layer);

            var writer = new ConvertRuleController();
            Assert.True(writer.WriteConfiguration(path, rule));
            Assert.Equal("Configuration file created.", writer.LastMessage);
            Assert.Contains("\"JsonVersion\":\"1.0\"", File.ReadAllText(path));

            // A second controller does the reading, so the checks see only what survived the round
            // trip through the file and nothing left in the writer.
            var reader = new ConvertRuleController();
            Assert.True(reader.ReadConfiguration(path));
            Assert.True(reader.IsConvertRuleReady);
            Assert.Equal(1, reader.GetLayerRulesCount());
            var classRule = reader.GetLayerRules().Single().FeatureClassRules.Single();
            Assert.Equal("STATE = 1", classRule.WhereClause);
            // ObjectColor 3 comes back through GetAcColor as a colour whose ColorIndex is 3.
            Assert.Equal(3, classRule.GetAcColor().ColorIndex);
            Assert.Equal("template.dwt", reader.GetExportConvertRule().TemplatePath);
            File.Delete(path);
        }

        [Fact]
        public void FailedReadsAndWritesReportWhyAndGiveEmptyRules()
        {
            var controller = new ConvertRuleController();
            // A path that was never created gives the not-found message and an empty layer rule
            // list rather than an exception.
            Assert.False(controller.ReadConfiguration(TempFile()));
            Assert.Equal("Configuration file not found.", controller.LastMessage);
            Assert.Empty(controller.GetLayerRules());

            var broken = TempFile();
            // Truncated JSON makes the read fail with the reason appended to the message, and the
            // controller is left not ready with zero layer rules.
            File.WriteAllText(broken, "{ \"LayerRules\": [ ");
            Assert.False(controller.ReadConfiguration(broken));
            Assert.StartsWith("Could not read the configuration file: ", controller.LastMessage);
            Assert.False(controller.IsConvertRuleReady);
            Assert.Equal(0, controller.GetLayerRulesCount());
            File.Delete(broken);

            // A null rule is refused with its own message before any file is touched.
            Assert.False(controller.WriteConfiguration(TempFile(), null));
            Assert.Equal("No configuration found.", controller.LastMessage);
            // The parent folder here lies under a temp file that was never created, so the write
            // cannot succeed and reports the IO reason.
            Assert.False(controller.WriteConfiguration(Path.Combine(TempFile(), "missing", "rule.json"), new ExportConvertRule()));
            Assert.StartsWith("Could not create the configuration file: ", controller.LastMessage);
        }

        [Fact]
        public void ColoursTakeTheRuleIndexByPenAndFallBackToIndexZero()
        {
            // ObjectColor is left unset, so HasFeatureColorIndex is false and GetAcColor gives
            // index 0. HatchColor 7 becomes a ByPen colour with index 7, and ObjectBgColor 300
            // also ends up as index 0.
            var rule = new FeatureClassRule { HatchColor = 7, ObjectBgColor = 300 };
            Assert.False(rule.HasFeatureColorIndex);
            Assert.Equal(0, rule.GetAcColor().ColorIndex);
            Assert.Equal(ColorMethod.ByPen, rule.GetAcHatchColor().ColorMethod);
            Assert.Equal(7, rule.GetAcHatchColor().ColorIndex);
            Assert.Equal(0, rule.GetAcBgColor().ColorIndex);
        }

        [Fact]
        public void ExportRootMenuIsCreatedOnceInTheMapContentManagerMenu()
        {
            var session = new HostSession(new StringWriter());
            session.Start(null);

            // Two separate ContextMenu objects return the same item, and the menu holds exactly
            // one item afterwards. This shows the lookup by ROOTNODETAG finds the existing root
            // instead of adding a second one.
            var root = new ContextMenu().GetExportRootMenu(session.Document);
            Assert.Equal(ContextMenu.ROOTNODETAG, root.Tag);
            Assert.Equal("DWG Export", root.Text);
            Assert.Same(root, new ContextMenu().GetExportRootMenu(session.Document));
            Assert.Single(session.Document.ContextMenus.Item(DocumentContextMenuType.MapContentManager).MenuItems.OfType<MenuItem>());
        }
    }
}
