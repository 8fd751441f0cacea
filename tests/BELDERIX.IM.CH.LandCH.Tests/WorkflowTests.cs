/*
 * Tests of the LandCH plug-in's property workflows, driven through the host's command interface.
 * The constructor loads the plug-in into a new host session and creates three tables by hand. It
 * then runs the structure update while a DialogAnswerer is active, and seeds a canton, a property
 * category and a numbering domain. Each test opens a workflow through a menu or a command, fills
 * its controls, presses its buttons, and then checks the features in the connection or the text
 * collected in the shared output writer. Dispose stops the session after each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.LandCH.DataModel;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.LandCH.Tests
{
    /// <summary>
    /// The LandCH document plug-in's context menus and the workflows they start, on an Oracle document
    /// with the LM CH data model (the update run past its check for the host's plot extension).
    /// </summary>
    public class WorkflowTests : IDisposable
    {
        /// <summary>
        /// The host, its dialogs and the workflows all write here, so the text also holds whatever
        /// the constructor's update reported; tests assert with Contains.
        /// </summary>
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public WorkflowTests()
        {
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(StructureUpdatePlugIn).Assembly.Location });
            session.Start(null);
            session.Execute("ORACLESCHEMA LM");
            // TB_JOB gets the job with ID 1 before the update runs; the other two tables start
            // empty.
            Sql(@"CREATE TABLE TB_JOB (ID INTEGER PRIMARY KEY, NAME TEXT, COMMENTARY TEXT); INSERT INTO TB_JOB VALUES (1, 'Live', NULL);
                  CREATE TABLE TB_GN_INFO_REDIRECT (ID INTEGER PRIMARY KEY, F_TABLE_NAME TEXT, DIALOG_TABLE_NAME TEXT, INFO_FILTER TEXT);
                  CREATE TABLE TB_REGENERATE_LABEL (ID INTEGER PRIMARY KEY, F_CLASS_ID INTEGER, LABEL_DEF_ID INTEGER, SQL_STATEMENT TEXT, ATTRIBUTE_NAME TEXT, ACTIVE INTEGER);");
            // The answerer is disposed straight after the update, so it only covers dialogs raised
            // while the update runs.
            using (new DialogAnswerer(output))
            {
                new StructureUpdatePlugIn().Update(new DocumentStructure(Connection));
            }
            // Category 2 is the one the tests pick by its text 'Liegenschaft'. The domain row FID
            // 900 combines canton 17 with NUMBERND, which the centroid test selects as "SG" +
            // "SG0300000001".
            Sql(@"INSERT INTO LM_ND_CANTON_TBD VALUES (17, 'SG', 'SG');
                  INSERT INTO LM_OW_PROP_CATEGORY_TBD VALUES (2, 'Liegenschaft', 'LS');
                  INSERT INTO LM_ND_NUMBER_DOMAIN (FID, ID_CANTON, ID_NDCATEGORY, NUMBERND) VALUES (900, 17, 1, 'SG0300000001');");
        }

        /// <summary>
        /// xUnit creates a new instance for every test, so every test gets its own session and
        /// document.
        /// </summary>
        public void Dispose() => session.Stop();

        private TBConnection Connection => session.Document.Connection;

        private void Sql(string sql)
        {
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Gives one string per boundary line, "FID GEOM", in the order GetFeatures returns them,
        /// e.g. "901 LINESTRING (0 0, 10 0)".
        /// </summary>
        private string[] Lines() => Connection.FeatureClasses["LM_OW_REAL_ESTATE_L"].GetFeatures().Select(f => f.FID + " " + f.Attributes["GEOM"].Value).ToArray();

        [Fact]
        public void ThePropertyMenuCreatesAParcelsBoundaryLinesSplitAtTheirVertex()
        {
            Assert.True(session.Execute("DOCMENU LM_OW_PROPERTY \"Workflow Caption Create Property\""));
            Assert.True(session.Execute("WFCONTROL PropertyTypeKeyComboBox=Liegenschaft"));
            // The first quoted argument is a boundary of three vertices; the expected result is
            // two lines meeting at the middle vertex 10,0.
            Assert.True(session.Execute("WFBUTTON OK \"0,0;10,0;10,10\" \"\""));

            // The lines take the next FIDs of the document's one sequence, after the numbering domain 900.
            Assert.Equal(new[] { "901 LINESTRING (0 0, 10 0)", "902 LINESTRING (10 0, 10 10)" }, Lines());
            Assert.Contains("Workflow fly-in shows LM_OW_REAL_ESTATE_L 901 (zoomed)", output.ToString());
        }

        [Fact]
        public void ThePropertyMenuCreatesARealEstateWithItsBoundaryAndItsCentroid()
        {
            Assert.True(session.Execute("DOCMENU LM_OW_PROPERTY \"Workflow Caption Create Property\""));
            // Turning on DigitizeBoundariesCentroidKey selects the mode with a centroid, and 123
            // becomes the PROPERTY_NUMBER checked below.
            Assert.True(session.Execute("WFCONTROL PropertyTypeKeyComboBox=Liegenschaft DigitizeBoundariesCentroidKey=True informationTextBox=123"));
            // The mode with a centroid asks for the property's number.
            Assert.Contains("informationTextBox = 123\n", output.ToString().Replace("\r", string.Empty));
            Assert.True(session.Execute("WFFIELD informationComboBox SGSG0300000001"));
            // The last argument, 5,5, is the centroid that becomes the real estate's point.
            Assert.True(session.Execute("WFBUTTON OK \"0,0;10,0\" \"\" \"5,5\""));

            var property = Connection.FeatureClasses["LM_OW_PROPERTY"].GetFeatures().Single();
            var realEstate = Connection.FeatureClasses["LM_OW_REAL_ESTATE"].GetFeatures().Single();
            // 123 comes from the text box, 2 from the 'Liegenschaft' category, and 900 from the
            // numbering domain chosen above.
            Assert.Equal("123 2 900", $"{property.Attributes["PROPERTY_NUMBER"].Value} {property.Attributes["ID_PROPERTY_TYPE"].Value} {property.Attributes["FID_IDENTND"].Value}");
            Assert.Equal($"POINT (5 5) {property.FID}", $"{realEstate.Attributes["GEOM"].Value} {realEstate.Attributes["FID_OW_PROPERTY"].Value}");
            // A boundary with only two vertices stays a single line.
            Assert.Equal(new[] { "LINESTRING (0 0, 10 0)" }, Connection.FeatureClasses["LM_OW_REAL_ESTATE_L"].GetFeatures().Select(f => f.Attributes["GEOM"].Value.ToString()));
        }

        [Fact]
        public void ThePropertyWorkflowMakesNoPropertyWithoutANumberingDomain()
        {
            Assert.True(session.Execute("WORKFLOW CreateProperty"));
            Assert.True(session.Execute("WFCONTROL DigitizeBoundariesCentroidKey=True informationTextBox=4711"));
            // No numbering domain is chosen here, so OK stays disabled. The command still returns
            // true, and the refusal shows only in the output.
            Assert.True(session.Execute("WFBUTTON OK \"25,0;40,0;40,18;25,18\" \"\" \"32,9\" \"\""));

            Assert.Contains("OK is disabled", output.ToString());
            Assert.Empty(Connection.FeatureClasses["LM_OW_PROPERTY"].GetFeatures());
        }

        [Fact]
        public void NoAcquisitionWorkflowStartsInAMaintenanceJob()
        {
            // The job is flagged IS_MAINTENANCE = 1 and then made current with JOB 5.
            Sql("INSERT INTO TB_JOB (ID, NAME, IS_MAINTENANCE) VALUES (5, 'Maintenance 5', 1)");
            Assert.True(session.Execute("JOB 5"));

            Assert.True(session.Execute("DOCMENU LM_OW_PROPERTY \"Workflow Caption Create Property\""));

            // Opening the menu succeeds as a command, but the workflow is refused with a message,
            // and no control is placed in the explorer fly-in.
            Assert.Contains("Workflow Not Executable Selected Job Is AMaintenance Job", output.ToString());
            Assert.Null(session.WorkflowSupport.WorkflowExplorerFlyIn.Control);
        }
    }
}
