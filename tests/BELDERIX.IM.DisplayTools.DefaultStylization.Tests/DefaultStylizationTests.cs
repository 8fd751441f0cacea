using System;
using System.IO;
using System.Linq;
using Autodesk.Gis.Map.Platform;
using Autodesk.Map.IM.Data;
using Belderix.Host;
using OSGeo.MapGuide;
using Xunit;

namespace BELDERIX.IM.DisplayTools.DefaultStylization.Tests
{
    /// <summary>
    /// Each test opens a new drawing and document with the classes of Document.sql (topic WATER:
    /// WA_PIPE, WA_PIPE_TSER and the child topic FITTINGS: WA_VALVE; the utility class WA_HYDRANT with
    /// its geometry WA_HYDRANT_G) in the host and clicks "Default Stylization" on a tree node's menu.
    /// The licence server refuses, so the plug-in is attached past its check, as the host attaches a
    /// licensed one.
    /// </summary>
    public class DefaultStylizationTests : IDisposable
    {
        private readonly StringWriter output = new StringWriter();

        private readonly HostSession session;

        public DefaultStylizationTests()
        {
            session = new HostSession(output);
            session.Start(null);
            session.LoadAssemblies(new[] { typeof(DefaultStylization).Assembly.Location });
            using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream("Document.sql")))
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql.ReadToEnd();
                command.ExecuteNonQuery();
            }
            session.DocumentPlugIns.Add(new DefaultStylization { Document = session.Document });
        }

        public void Dispose() => session.Stop();

        private TBConnection Connection => session.Document.Connection;

        private static MgLayerCollection Layers => AcMapMap.GetCurrentMap().GetLayers();

        [Fact]
        public void LayerMenuDrawsTheSelectedClass()
        {
            session.Execute("NODE CLASS WA_PIPE");
            session.Execute("DOCMENU DocumentCMLayerContextMenu \"Default Stylization\"");

            var layer = (AcMapLayer)Layers.Single();
            // 038 names the layer after inserting it, so a caption equal to the class name gets a "1".
            Assert.Equal("WA_PIPE1", layer.Name);
            Assert.Equal("WA_PIPE", layer.GetFeatureClassName());
        }

        [Fact]
        public void LayerMenuRefusesTserClassesAndPassesOverAttributeTables()
        {
            session.Execute("NODE CLASS WA_PIPE_TSER");
            session.Execute("DOCMENU DocumentCMLayerContextMenu \"Default Stylization\"");
            session.Execute("NODE CLASS WA_HYDRANT");
            session.Execute("DOCMENU DocumentCMLayerContextMenu \"Default Stylization\"");

            Assert.Contains("Message \"Create Layer\": Feature Class '_TSER' is not supported to stylize!", output.ToString());
            Assert.Equal(1, output.ToString().Split('\n').Count(l => l.StartsWith("Message")));
            Assert.Empty(Layers);
        }

        [Fact]
        public void TopicMenuDrawsTheTopicTreeAsNestedGroupsWithoutTserClasses()
        {
            session.Execute("NODE TOPIC WATER");
            session.Execute("DOCMENU DocumentCMTopicContextMenu \"Default Stylization\"");

            Assert.DoesNotContain("Message", output.ToString());
            var groups = AcMapMap.GetCurrentMap().GetLayerGroups();
            Assert.Equal(new[] { "Fittings", "Water" }, groups.Select(g => g.Name));
            Assert.Equal("Water", groups.Single(g => g.Name == "Fittings").Group.Name);
            Assert.Equal(new[] { "WA_PIPE1:Water", "WA_VALVE1:Fittings" }, Layers.Select(l => l.Name + ":" + l.Group.Name).OrderBy(n => n));
        }

        [Fact]
        public void UtilityMenuDrawsTheGeometryClassLimitedToTheAttributeClassRows()
        {
            session.Execute("NODE CLASS WA_HYDRANT");
            session.Execute("DOCMENU WA_HYDRANT \"Default Stylization\"");

            Assert.DoesNotContain("Message", output.ToString());
            var layer = (AcMapLayer)Layers.Single();
            Assert.Equal("WA_HYDRANT", layer.Name);
            Assert.Equal("WA_HYDRANT_G", layer.GetFeatureClassName());
            Assert.Equal("TB_SQL ('select to_char(1) from WA_HYDRANT_G a where exists (select FID from WA_HYDRANT where a.FID_ATTR = FID) and a.FID = g.FID') = '1'", layer.GetFilter());
        }
    }
}
