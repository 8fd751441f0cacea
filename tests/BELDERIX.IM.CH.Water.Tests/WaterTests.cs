using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.Water.DataModel;
using Belderix.Host;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.IM.CH.Water.Tests
{
    /// <summary>
    /// The water jobs started from the host on a document that the part's own data model update
    /// made (its steps run past the licence check, which the licence server refuses).
    /// </summary>
    public class WaterTests : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public WaterTests()
        {
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(StructureUpdatePlugIn).Assembly.Location });
            session.Start(null);
        }

        public void Dispose()
        {
            session.Stop();
            Connection.Dispose();
        }

        private TBConnection Connection => session.Document.Connection;

        [Fact]
        public void DataModelUpdateMakesTheModelWithRedirectsWorkflowsAndFeatureRules()
        {
            new StructureUpdatePlugIn().Update(new DocumentStructure(Connection));

            Assert.NotNull(Connection.FeatureClasses["WA_PI_PIPE"]);
            Assert.Equal("WA_SI_SITE|FID", Scalar("SELECT DIALOG_TABLE_NAME || '|' || DIALOG_COLUMN_NAME FROM TB_INFO_REDIRECT WHERE F_CLASS_TABLE_NAME = 'WA_SI_SITE_TBL'"));
            Assert.Equal("GBWA_ACQUISITION", Scalar("SELECT P.NAME FROM TB_WORKFLOW W JOIN TB_WORKFLOW P ON P.ID = W.ID_PARENT WHERE W.NAME = 'waCreateSite'"));
            Assert.Contains(Connection.RuleBases, r => r.FeatureClass.Name == "WA_LINE" && r.RuleDef.Name == "GB_WA_SetPressureZone_G_BI");
            Assert.Contains(Connection.LocationDefs, l => l.Name == "GEN UeP");
        }

        private object Scalar(string sql)
        {
            using (var command = new SqliteCommand(sql, Connection.Database))
            {
                return command.ExecuteScalar();
            }
        }

        private void Sql(string sql)
        {
            using (var command = new SqliteCommand(sql, Connection.Database))
            {
                command.ExecuteNonQuery();
            }
        }
    }
}
