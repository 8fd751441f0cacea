/*
 * A host session on a new SQLite document. The tests run the grounding data model update directly
 * through Update, then check the result with SQL through Rows, which goes through the document's
 * own Command. Option pages and inserts run as host commands. Feature rules are called directly.
 * Workflows are built into a container that ShowContainer puts into the fly-in, and WFCONTROL and
 * WFBUTTON commands drive them; the container's closed handler then does the work and writes rows
 * to the document.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Workflows.Forms;
using BELDERIX.IM.CH.Grounding.DataModel;
using BELDERIX.IM.CH.Grounding.Workflows.Forms;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.Grounding.Tests
{
    /// <summary>
    /// The grounding module (data model 84.10.13, BELDERIX Erdung) in a host session on a new SQLite
    /// document. The licence server refuses, so the host stops each licensed job at its check; the
    /// tests begin past it. The part is loaded after the start: its document plug-in (licence only)
    /// quits the host when refused, which would close the drawings of every later test.
    /// </summary>
    public class GroundingTests : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public GroundingTests()
        {
            session = new HostSession(output);
            session.Start(null);
            session.LoadAssemblies(new[] { typeof(StructureUpdatePlugIn).Assembly.Location });
        }

        /// <summary>
        /// Stops the session, so the next test starts a new one.
        /// </summary>
        public void Dispose() => session.Stop();

        private TBConnection Connection => session.Document.Connection;

        /// <summary>
        /// Returns the structure it ran on, so a caller can check the update's messages.
        /// </summary>
        private DocumentStructure Update()
        {
            var update = new DocumentStructure(Connection);
            new StructureUpdatePlugIn().Update(update);
            return update;
        }

        private string[] Rows(string sql)
        {
            using (var command = new Command(sql, Connection))
            using (var reader = command.ExecuteReader())
            {
                var rows = new List<string>();
                while (reader.Read())
                {
                    // The first column of each row is converted to a string.
                    rows.Add(Convert.ToString(reader[0]));
                }
                return rows.ToArray();
            }
        }

        [Fact]
        public void LicensedJobsStopAtTheRefusedLicenceInTheHost()
        {
            // All three run through the host, so each one meets the licence check.
            session.Execute("DATAMODELUPDATE");
            session.Execute("OPTIONS OptionPageIli2");
            session.Execute("WORKFLOW wfCreatePoint");

            var text = output.ToString();
            Assert.Contains("Data model update BELDERIX.IM.CH.Grounding.DataModel.StructureUpdatePlugIn: licence not available", text);
            Assert.Contains("Option page BELDERIX.IM.CH.Grounding.OptionPageIli2: licence not available", text);
            Assert.DoesNotContain("Workflow fly-in shows", text);
            // The refused update created nothing, so the point class is still unknown.
            Assert.Null(Connection.FeatureClasses["GD_GD_POINT"]);

            // Running the update directly creates GD_AD_COND_ARTICLE, so the insert and the form
            // can reach the dialog plug-in, whose licence is refused in turn.
            Update();
            session.Execute("INSERT GD_AD_COND_ARTICLE");
            session.Execute("FORM GD_AD_COND_ARTICLE 1");
            Assert.Contains("Dialog plug-in BELDERIX.IM.CH.Grounding.DialogPlugIns.AdCondArticleDialogPlugIn: licence not available", output.ToString());
        }

        [Fact]
        public void DataModelUpdateBuildsTheGroundingModel()
        {
            var update = Update();

            // Messages are keyed by their type, and none of them is an error.
            Assert.DoesNotContain(update.Messages, m => m.Key == UpdateMessageType.Error);
            Assert.Equal(new[] { "25.0.1" }, Rows("SELECT ITEMVALUE FROM TB_SETTINGS WHERE ITEMTHEMA = 'DATAMODEL' AND ITEMKEY = '84.10.13'"));
            // The selected reference row stays when the data model is read again.
            Connection.LoadMetaTables();
            var conductor = Connection.FeatureClasses["GD_GD_CONDUCTOR"];
            var referenceRow = Connection.ReferenceRows.GetSelectedRow(conductor);
            Assert.Equal("Reference Record Default", referenceRow.Name);
            Assert.Equal(6, Convert.ToInt32(referenceRow.ReferenceAttributes["ID_GD_STATE"].Value));
            // Two position finders, 3100 and 3101, search the points and the conductors by
            // NAME_NUMBER.
            Assert.Equal(new[] { "3100|GD_GD_POINT|NAME_NUMBER", "3101|GD_GD_CONDUCTOR|NAME_NUMBER" }, Rows("SELECT ID || '|' || TableName || '|' || InputColumn1 FROM TB_POSITION_FINDER ORDER BY ID"));
            Assert.Equal(new[] { "GD_GD_POINT_CA|FID_FEATURE|GD_GD_POINT", "GD_GD_POINT_L|FID_FEATURE|GD_GD_POINT", "GD_GD_POINT_TBL|FID_PARENT|GD_GD_POINT", "GD_GD_CONDUCTOR_TBL|FID_PARENT|GD_GD_CONDUCTOR", "GD_MI_MEASUREMENT_P_TBL|FID_PARENT|GD_MI_MEASUREMENT_P" },
                Rows("SELECT F_TABLE_NAME || '|' || F_COLUMN_NAME || '|' || DIALOG_TABLE_NAME FROM TB_GN_INFO_REDIRECT ORDER BY ID"));
            // The self-join pairs each workflow with the name of its parent entry.
            Assert.Equal(new[] { "gdCreateConductor|GBGD_ACQUISITION", "gdCreatePoint|GBGD_ACQUISITION", "gdGenerateReport|GBGD_REPORT" },
                Rows("SELECT w.NAME || '|' || p.NAME FROM TB_WORKFLOW w JOIN TB_WORKFLOW p ON p.ID = w.ID_PARENT ORDER BY w.NAME"));
            // The OID rule is attached to five classes, listed here in name order.
            Assert.Equal(new[] { "GD_AD_COND_ARTICLE", "GD_AD_CONTACT", "GD_AD_POINT_ARTICLE", "GD_GD_CONDUCTOR", "GD_GD_POINT" },
                Connection.RuleBases.Where(r => r.RuleDef.Name == "GB_Insert_OID_BI").Select(r => r.FeatureClass.Name).OrderBy(n => n));
        }

        [Fact]
        public void InfoRedirectsAndPositionFindersAreUpdatedInPlaceWhenRunAgain()
        {
            Update();

            // Both are run a second time. The counts below stay at 5 and 2, so existing rows are
            // updated rather than added again.
            CreateOrUpdateInfoRedirect.CreateOrUpdate(new DocumentStructure(Connection));
            CreateOrUpdatePositionFinders.CreateOrUpdate(new DocumentStructure(Connection));

            Assert.Equal(5, Rows("SELECT ID FROM TB_GN_INFO_REDIRECT").Length);
            Assert.Equal(2, Rows("SELECT ID FROM TB_POSITION_FINDER").Length);
        }

        [Fact]
        public void Version22RemovesTheOidRulesOfVersionsBelow20()
        {
            Update();

            // Removes every rule named GB_Insert_OID_BI that the update had attached.
            Version220001.RemoveOIDRulesBeforeInsert(new DocumentStructure(Connection));

            Assert.DoesNotContain(Connection.RuleBases, r => r.RuleDef.Name == "GB_Insert_OID_BI");
        }

        [Fact]
        public void OidOptionPageSetsThePrefixThatTheOidRuleGivesNewPoints()
        {
            Update();

            // The option page stores the STANDARDOID type and the prefix CH123456. The point
            // inserted next gets an ILI2_OID that begins with that prefix.
            session.Execute("OPTIONS OptionPageOID oidTypeComboBox=STANDARDOID prefixTextBox=CH123456");
            session.Execute("INSERT GD_GD_POINT NAME_NUMBER=E1");

            Assert.Contains("Option page Erdung: OID", output.ToString());
            Assert.Contains("Options saved", output.ToString());
            Assert.StartsWith("CH123456", Rows("SELECT ILI2_OID FROM GD_GD_POINT").Single());
        }

        [Fact]
        public void DateModificationRuleStampsTheChangedPoint()
        {
            Update();
            session.Execute("INSERT GD_GD_POINT NAME_NUMBER=E1");
            var point = Connection.FeatureClasses["GD_GD_POINT"].GetFeature(1);

            // The rule is called with the name of the column to stamp on the point loaded above.
            new ObjectRules.DateModificationFeatureRule { Connection = Connection }.GB_Insert_DateModified_BIBU(new[] { new FeatureCancelEventArgs(point) }, "DATE_MODIFICATION");

            // The stamp must lie between the call and now, allowing at most one minute.
            Assert.InRange(DateTime.Now - point.Attributes["DATE_MODIFICATION"].ValueDateTime, TimeSpan.Zero, TimeSpan.FromMinutes(1));
        }

        private GBGroundingWorkflows ShowContainer(EventHandler closed, params WorkflowData[] data)
        {
            // The returned plug-in is separate from the one whose handler is passed in as closed.
            var plugIn = new GBGroundingWorkflows { WorkflowSupport = session.WorkflowSupport };
            var container = WorkflowContainerFactory.Create(plugIn.WorkflowSupport, ContainerButtons.None, "BELDERIX Grounding", false);
            foreach (var item in data)
            {
                container.AddUserControl(WorkflowUserControlFactory.Create(item));
            }
            // The handler given by the test runs when a WFBUTTON command closes the container.
            container.Closed += closed;
            session.WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(container);
            return plugIn;
        }

        [Fact]
        public void CreatePointWorkflowDigitizesPointsWithTheirTickedAreaLinkedToThePoint()
        {
            Update();
            var support = session.WorkflowSupport;
            var plugIn = new GBGroundingWorkflows { WorkflowSupport = support };
            ShowContainer(plugIn.wfCreatePoint_Closed,
                new RefFeatureData(support, "refData", Connection.FeatureClasses["GD_GD_POINT"], "Referenz"),
                new wfCSadditionalGeom(support, "additionalGeomData", "weitere Geometrien digitalisieren:", "BELDERIX.IM.CH.Grounding", "wfCSadditionalGeom"));

            // Ticks the Fläche box, so each point asks for an area as well.
            session.Execute("WFCONTROL Fläche=True");
            // OK, then point 10,10, then its area 0,0;4,0;4,4, then a second point at 20,20 with
            // no area given.
            session.Execute("WFBUTTON OK 10,10 0,0;4,0;4,4 20,20");

            // The document numbers its features from one sequence: the area took FID 2.
            Assert.Equal(new[] { "1", "3" }, Rows("SELECT FID FROM GD_GD_POINT ORDER BY FID"));
            // The single area row is linked to point 1.
            Assert.Equal(new[] { "1" }, Rows("SELECT FID_FEATURE FROM GD_GD_POINT_CA"));
            // No point geometry was written to GD_GD_POINT_L.
            Assert.Empty(Rows("SELECT FID FROM GD_GD_POINT_L"));
            // The area of the second point was not given: the workflow ends there.
            Assert.EndsWith("Workflow fly-in hidden", output.ToString().TrimEnd());
        }

        [Fact]
        public void CreateConductorWorkflowDigitizesConductorsUntilNoneIsGiven()
        {
            Update();
            var support = session.WorkflowSupport;
            var plugIn = new GBGroundingWorkflows { WorkflowSupport = support };
            ShowContainer(plugIn.wfCreateConductor_Closed, new RefFeatureData(support, "refData", Connection.FeatureClasses["GD_GD_CONDUCTOR"], "Referenz"));

            // Two lines of two vertices each. After the second, no further line is given, so
            // digitizing stops.
            session.Execute("WFBUTTON OK 0,0;10,0 10,0;10,10");

            Assert.Equal(2, Rows("SELECT FID FROM GD_GD_CONDUCTOR").Length);
            // Both new conductors are kept for later display in the fly-in.
            Assert.Equal(2, support.WorkflowExplorerFlyIn.FeaturesForLaterDisplay.Count);
        }

        [Fact]
        public void GenerateReportWorkflowPreviewsTheChosenReportAndCancelOnlyHides()
        {
            // Two reports, Erdungssysteme and Messpunkte, for the choice list.
            new Command("CREATE TABLE TB_REPORT (ID INTEGER PRIMARY KEY, NAME TEXT); INSERT INTO TB_REPORT VALUES (1, 'Erdungssysteme'), (2, 'Messpunkte')", Connection).ExecuteNonQuery();
            var support = session.WorkflowSupport;
            var plugIn = new GBGroundingWorkflows { WorkflowSupport = support };
            var reports = new ChooseReportData(support, "reportData", session.Document.ReportEngine.Reports(), "BELDERIX.IM.CH.Grounding", "GenerateReportData");
            ShowContainer(plugIn.wfGenerateReport_Closed, reports);
            // Cancel closes the container without a preview, and the same data is then shown
            // again.
            session.Execute("WFBUTTON Cancel");
            ShowContainer(plugIn.wfGenerateReport_Closed, reports);

            // Selects Messpunkte in the list before OK.
            session.Execute("WFCONTROL reportDataListBox=Messpunkte");
            session.Execute("WFBUTTON OK");

            // Erdungssysteme, the report the cancelled container did not preview, never appears.
            Assert.DoesNotContain("Report preview: Erdungssysteme", output.ToString());
            Assert.Contains("Report preview: Messpunkte", output.ToString());
        }
    }
}
