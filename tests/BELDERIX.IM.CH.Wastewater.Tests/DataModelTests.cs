using System;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.Wastewater.DataModel;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.Wastewater.Tests
{
    /// <summary>
    /// The data model update of the wastewater module on a new document, as the host's DATAMODELUPDATE
    /// runs it past the licence check (which the licence server refuses).
    /// </summary>
    public class DataModelTests : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public DataModelTests()
        {
            session = new HostSession(output);
            session.Start(null);
            session.LoadAssemblies(new[] { typeof(StructureUpdatePlugIn).Assembly.Location });
            session.Application.Connection = Connection.TBSysConnection;
        }

        public void Dispose()
        {
            Controllers.WasteWaterSettings.ClearInstance();
            session.Stop();
        }

        private TBConnection Connection => session.Document.Connection;

        [Fact]
        public void DataModelUpdateMakesTheModelWithItsRedirectsProfilesViewsWorkflowsAndRules()
        {
            new StructureUpdatePlugIn().Update(new DocumentStructure(Connection));

            Assert.NotNull(Connection.FeatureClasses["WW_PI_SECTION"].Attributes["TOTAL_SLOPE"]);
            Assert.Equal("25.0.3", Connection.TbSettings.GetSetting("DATAMODEL", "84.10.2", "ALL", null).Value);
            Assert.Equal("WW_PO_MA_MANHOLE|FID", Scalar("SELECT DIALOG_TABLE_NAME || '|' || DIALOG_COLUMN_NAME FROM TB_GN_INFO_REDIRECT WHERE F_TABLE_NAME = 'WW_PO_MA_MANHOLE_TBL'"));
            Assert.Contains(Properties.Resources.SectionProfilesCircleProfileName, Connection.FeatureClasses["WW_PI_SECTION_PROFILE"].GetFeatures().Select(f => f.Attributes["NAME_NUMBER"].ValueString));
            Assert.Contains(Connection.FeatureClasses["WW_V_DSP_GEN_UP_SECTION"].Attributes.Cast<Autodesk.Map.IM.Data.Attribute>(), a => a.Name == "DIMENSION");
            Assert.Equal("MIMERA_ANALYSIS", Scalar("SELECT P.NAME FROM TB_WORKFLOW W JOIN TB_WORKFLOW P ON P.ID = W.ID_PARENT WHERE W.NAME = 'wwFindNonSplitPointOnPipe'"));
            Assert.Contains(Connection.RuleBases, r => r.FeatureClass.Name == "WW_PI_SECTION" && r.RuleDef.Name == "GB_WW_CalculateSlopeAndLengthOnSection_BIU");
            Assert.Contains(Connection.RuleBases, r => r.FeatureClass.Name == "WW_PO_MA_MANHOLE" && r.RuleDef.Name == "GB_Insert_OID_NODE_BI");
            Assert.Contains(Connection.LocationDefs, l => l.Name == "GEN WP");
        }

        private object Scalar(string sql)
        {
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                return command.ExecuteScalar();
            }
        }
    }
}
