using System.IO;
using System.Linq;
using Autodesk.Gis.Map.Platform;
using Autodesk.Map.IM.Data;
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
        private readonly StringWriter output = new StringWriter();

        private readonly HostSession session;

        public TbDisplayToolsTests()
        {
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(FdoTools).Assembly.Location });
            session.Start(null);
            using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream("Document.sql")))
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql.ReadToEnd();
                command.ExecuteNonQuery();
            }
        }

        private TBConnection Connection => session.Document.Connection;

        private static MgLayerCollection Layers => AcMapMap.GetCurrentMap().GetLayers();

        [Fact]
        public void DefaultStylizationOfAFeatureClassNodeDrawsItsLayer()
        {
            session.Execute("NODE CLASS WA_PIPE");
            session.Execute("DOCMENU FeatureClassNodeMenu \"Default Stylization\"");

            var layer = (AcMapLayer)Layers.Single();
            // Named after inserting, so the caption equal to the class name gets a "1" (as 038).
            Assert.Equal("WA_PIPE1", layer.Name);
            Assert.Equal("WA_PIPE", layer.GetFeatureClassName());
            Assert.Equal("Library://WA_PIPE.LayerDefinition", layer.GetLayerDefinition().ToString());
        }

        [Fact]
        public void DefaultStylizationOfATopicDrawsItsClassesInAGroup()
        {
            session.Execute("NODE TOPIC WATER");
            session.Execute("DOCMENU TopicNodeMenu \"Default Stylization\"");

            Assert.DoesNotContain("Message", output.ToString());
            Assert.Equal("Water", AcMapMap.GetCurrentMap().GetLayerGroups().Single().Name);
            Assert.Equal(new[] { "WA_PIPE1", "WA_VALVE1" }, Layers.Select(l => l.Name).OrderBy(n => n));
            Assert.All(Layers, l => Assert.Equal("Water", l.Group.Name));
        }

        [Fact]
        public void CreateLayerFromSelectionDrawsTheFormsFeatures()
        {
            session.Execute("FORM WA_PIPE 5,6 \"Temporary layers/Create Layer from Selection\"");

            // The form shows chosen FIDs, so the layer lists them (and says so).
            Assert.Contains("replaced by the FIDs", output.ToString());
            var layer = (AcMapLayer)Layers.Single();
            Assert.Equal("WA_PIPE", layer.GetFeatureClassName());
            Assert.Equal("FID in (5,6)", layer.GetFilter());
        }
    }
}
