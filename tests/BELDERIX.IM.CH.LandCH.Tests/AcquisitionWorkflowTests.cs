/*
 * Runs land management workflows through a host session the way a user would pick and fill them.
 * WORKFLOW starts a workflow, WFCONTROL and WFFIELD set its controls, and WFBUTTON OK finishes it
 * with digitized coordinates; the tests then read back the rows written. The constructor starts
 * the session on a temporary SQLite file, loads the structure update plug-in, sets the LM schema
 * and creates job and support tables. It then runs the structure update with a DialogAnswerer in
 * scope and inserts the code list rows and numbering domain 900. Two tests save and reload form
 * settings instead of running a workflow, and Dispose stops the session and deletes the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;
using BELDERIX.IM.CH.LandCH.DataModel;
using BELDERIX.IM.CH.LandCH.Workflows.Forms;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.LandCH.Tests
{
    /// <summary>
    /// The other LM CH workflows, started as the user picks them in the workflow explorer, on the
    /// Oracle document with the LM CH data model (the update run past its check for the host's plot
    /// extension) and the code list rows the workflows offer.
    /// </summary>
    public class AcquisitionWorkflowTests : IDisposable
    {
        /// <summary>
        /// A closed square given as digitized input: points are separated by semicolons, x and y by
        /// a comma, and the last point repeats the first.
        /// </summary>
        private const string Square = "0,0;10,0;10,10;0,10;0,0";
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        // A document file: the job dates form writes through a connection of its own to the document.
        private readonly string file = Path.Combine(Path.GetTempPath(), "lm049w-" + Guid.NewGuid() + ".sqlite");

        public AcquisitionWorkflowTests()
        {
            session = new HostSession(output);
            // The document opens on the temporary file first; the plug-in's assembly is then
            // loaded into the running session.
            session.Start(file);
            session.LoadAssemblies(new[] { typeof(StructureUpdatePlugIn).Assembly.Location });
            // The host's ORACLESCHEMA command runs with LM before any of the tables below are
            // created.
            session.Execute("ORACLESCHEMA LM");
            // Job 1 'Live' stays the selected job unless a workflow selects another, which the job
            // dates test relies on.
            Sql(@"CREATE TABLE TB_JOB (ID INTEGER PRIMARY KEY, NAME TEXT, COMMENTARY TEXT, JOB_TEMPLATE_ID INTEGER); INSERT INTO TB_JOB VALUES (1, 'Live', NULL, NULL);
                  CREATE TABLE TB_GN_INFO_REDIRECT (ID INTEGER PRIMARY KEY, F_TABLE_NAME TEXT, DIALOG_TABLE_NAME TEXT, INFO_FILTER TEXT);
                  CREATE TABLE TB_REGENERATE_LABEL (ID INTEGER PRIMARY KEY, F_CLASS_ID INTEGER, LABEL_DEF_ID INTEGER, SQL_STATEMENT TEXT, ATTRIBUTE_NAME TEXT, ACTIVE INTEGER);");
            // Dialogs opened by the update are handled by the DialogAnswerer while it is in scope;
            // the scope ends as soon as the update returns.
            using (new DialogAnswerer(output))
            {
                new StructureUpdatePlugIn().Update(new DocumentStructure(Connection));
            }
            // The short values of the categories name the geometries their objects take (L line, O area). New features
            // take the next FIDs of the document's one sequence, after the numbering domain 900.
            Sql(@"INSERT INTO LM_ND_CANTON_TBD VALUES (17, 'SG', 'SG');
                  INSERT INTO LM_QUALITY_TBD VALUES (1, 'AV93', 'AV93');
                  INSERT INTO LM_LC_CATEGORY_TBD VALUES (3, 'Strasse', 'S');
                  INSERT INTO LM_LC_CATEGORY_TBD VALUES (1, 'Gebaeude', 'B');
                  INSERT INTO LM_LO_STATE_TBD VALUES (7, 'real', 'R');
                  INSERT INTO LM_SO_OBJECT_CATEGORY_TBD VALUES (4, 'Mauer', 'L');
                  INSERT INTO LM_SE_CATEGORY_TBD VALUES (5, 'Wegrecht', 'L');
                  INSERT INTO LM_LO_STREET_CATEGORY_TBD VALUES (6, 'Strasse', 'L');
                  INSERT INTO LM_LO_NUMBERING_PRINCIP_TBD VALUES (8, 'ungerade', 'U');
                  INSERT INTO LM_ND_NUMBER_DOMAIN (FID, ID_CANTON, ID_NDCATEGORY, NUMBERND) VALUES (900, 17, 1, 'SG0300000001');");
        }

        public void Dispose()
        {
            // The session is stopped before its temporary document file is deleted.
            session.Stop();
            File.Delete(file);
        }

        private TBConnection Connection => session.Document.Connection;

        /// <summary>
        /// Runs a batch of statements on the document database without reading results, so tables
        /// and rows appear without going through the feature classes.
        /// </summary>
        private void Sql(string sql)
        {
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>Each feature of the class as the values of those attributes.</summary>
        private string[] Features(string table, params string[] attributes) =>
            Connection.FeatureClasses[table].GetFeatures().Select(f => string.Join(" ", attributes.Select(a => f.Attributes[a].Value))).ToArray();

        /// <summary>
        /// Each command must report success; on a failure, the whole session output becomes the
        /// assertion message.
        /// </summary>
        private void Run(params string[] commands)
        {
            foreach (var command in commands)
            {
                // Execute returns false when a command fails, and the output written so far then
                // shows where the run stopped.
                Assert.True(session.Execute(command), output.ToString());
            }
        }

        [Fact]
        public void LandCoverBoundariesAreDigitizedAsSurfaceLines()
        {
            // The square's four edges become four LM_LC_SURFACE_L lines, the last one closing from
            // (0,10) back to (0,0); the fly-in reports FID 901, the first number after domain 900.
            Run("WORKFLOW CreateLandCover", "WFCONTROL LandCoverTypeKeyComboBox=Strasse", $"WFBUTTON OK \"{Square}\" \"\"");
            Assert.Equal(new[] { "LINESTRING (0 0, 10 0)", "LINESTRING (10 0, 10 10)", "LINESTRING (10 10, 0 10)", "LINESTRING (0 10, 0 0)" }, Features("LM_LC_SURFACE_L", "GEOM"));
            Assert.Contains("Workflow fly-in shows LM_LC_SURFACE_L 901 (zoomed)", output.ToString());
        }

        [Fact]
        public void ASingleObjectOfALineCategoryGetsItsLineElement()
        {
            // Mauer is category 4 with short value L, so single object 902 gets exactly one line
            // element that refers back to it.
            Run("WORKFLOW CreateSingleObject", "WFCONTROL SingleObjectTypeKeyComboBox=Mauer informationTextBox=Mauer1", "WFFIELD informationComboBox AV93", "WFBUTTON OK \"0,0;10,0\" \"\"");
            Assert.Equal(new[] { "902 4" }, Features("LM_SO_SINGLE_OBJECT", "FID", "ID_TYPE"));
            Assert.Equal(new[] { "LINESTRING (0 0, 10 0) 902" }, Features("LM_SO_LINE_ELEMENT", "GEOM", "FID_SO_SINGLE_OBJECT"));
        }

        [Fact]
        public void ALocalNameIsDigitizedAsItsBoundary()
        {
            // A local name digitized with the square yields four boundary lines, the first of them
            // shown at FID 901.
            Run("WORKFLOW CreateName", "WFCONTROL \"NameTypeKeyComboBox=Enum Key Local Name\" informationTextBox=Oberfeld", $"WFBUTTON OK \"{Square}\" \"\"");
            Assert.Equal(4, Features("LM_NA_LOCAL_NAME_L", "GEOM").Length);
            Assert.Contains("Workflow fly-in shows LM_NA_LOCAL_NAME_L 901 (zoomed)", output.ToString());
        }

        [Fact]
        public void AServitudeOfALineCategoryIsDigitizedAsALine()
        {
            // Wegrecht is category 5 with short value L, so servitude 902 keeps its description
            // and gets a line element pointing back to it; the domain is picked by canton short
            // name followed by its number.
            Run("WORKFLOW CreateServitude", "WFCONTROL ServitudeTypeKeyComboBox=Wegrecht informationTextBox3=Fussweg", "WFFIELD informationComboBox SGSG0300000001", "WFBUTTON OK \"0,0;10,0\" \"\"");
            Assert.Equal(new[] { "902 5 Fussweg" }, Features("LM_SE_SERVITUDE", "FID", "ID_TYPE", "DESCRIPTION"));
            Assert.Equal(new[] { "LINESTRING (0 0, 10 0) 902" }, Features("LM_SE_LINE_ELEMENT", "GEOM", "FID_SE_SERVITUDE"));
        }

        [Fact]
        public void AStreetGetsItsAxisAndItsName()
        {
            // Street category 6 gives location 902 with its axis and a name row pointing back to
            // it; the numbering principle is picked by its text.
            Run("WORKFLOW CreateLocation", "WFCONTROL LocationTypeKeyComboBox=Strasse informationTextBox=Bahnhofstrasse", "WFFIELD informationComboBox ungerade", "WFBUTTON OK \"0,0;10,0\" \"\"");
            Assert.Equal(new[] { "902 6" }, Features("LM_LO_LOCATION", "FID", "ID_TYPE"));
            Assert.Equal(new[] { "902 Bahnhofstrasse" }, Features("LM_LO_LOCATION_NAME", "FID_LO_LOCATION", "LOCATION_NAME"));
        }

        [Fact]
        public void AMaintenanceJobIsMadeFromATemplateOfTheUsersGroupsAndSelected()
        {
            // The current Windows user name is added to the group's members, and the template
            // table holds template 7, Nachfuehrung.
            Sql($@"CREATE TABLE TB_USER_GROUP (ID TEXT, NAME TEXT); INSERT INTO TB_USER_GROUP VALUES ('11111111-1111-1111-1111-111111111111', 'Geometer');
                  CREATE TABLE TB_USER_GROUP_USER (USER_GROUP_ID TEXT, USER_NAME TEXT);
                  INSERT INTO TB_USER_GROUP_USER VALUES ('11111111-1111-1111-1111-111111111111', '{Environment.UserName}');
                  CREATE TABLE TB_JOB_TEMPLATE (ID INTEGER PRIMARY KEY, NAME TEXT); INSERT INTO TB_JOB_TEMPLATE VALUES (7, 'Nachfuehrung');");

            // The template is chosen by its name in the combo box, and OK creates the job.
            Run("WORKFLOW CreateMaintenanceJob", "WFCONTROL JobTemplateKeyComboBox=Nachfuehrung", "WFBUTTON OK");
            // The new job gets ID 2, the default name and IS_MAINTENANCE 1, while job 1 keeps 0;
            // the workflow also makes the new job the selected one.
            Assert.Equal(new[] { "1 Live 0", "2 Default Name New Maintenance Job 1" }, Features("TB_JOB", "ID", "NAME", "IS_MAINTENANCE"));
            Assert.Equal(2, Connection.Jobs.Selected.ID);
        }
    
        [Fact]
        public void ABuildingGetsItsNumberLabelAndItsLandCoverSurface()
        {
            // The building's point, its number label, the land cover boundary and its centroid.
            Run("WORKFLOW CreateBuilding", "WFFIELD \"Building Type\" Gebaeude", "WFCONTROL comboBox=real textBox=12 \"Building Create Insurance=False\" \"Create House Entrance=False\"",
                "WFFIELD \"Numbering Domain\" SGSG0300000001", $"WFBUTTON OK \"5,5\" \"5,5\" \"{Square}\" \"\" \"5,5\"");

            // Building 901 takes state 7 ('real') and records the numbering domain's FID 900 in
            // FID_IDENTND.
            Assert.Equal(new[] { "901 7 900" }, Features("LM_BU_BUILDING", "FID", "ID_STATE", "FID_IDENTND"));
            // The building's point is stored in LM_BU_BUILDING_TBL under FID_PARENT 901.
            Assert.Equal(new[] { "901 POINT (5 5)" }, Features("LM_BU_BUILDING_TBL", "FID_PARENT", "GEOM"));
            Assert.Equal(4, Features("LM_LC_SURFACE_L", "GEOM").Length);
            // One land cover surface is created, with category 1 (Gebaeude), and points at
            // building 901.
            Assert.Equal(new[] { "1 901" }, Features("LM_LC_SURFACE", "ID_LC_TYPE", "FID_BU_BUILDING"));
        }
    
        [Fact]
        public void AnotherLandCoverSurfaceIsAddedToTheBuildingPicked()
        {
            // Building 50 exists before the workflow starts, and the LM_LAND_COVER area topology
            // names the surface classes involved.
            Sql(@"INSERT INTO LM_BU_BUILDING (FID, GEOM, BUILDING_NUMBER, ID_STATE) VALUES (50, 'POINT (5 5)', '12', 7);
                  CREATE TABLE TB_TOPOLOGY (ID INTEGER PRIMARY KEY, NAME TEXT, TYPE TEXT, F_CLASSES TEXT);
                  INSERT INTO TB_TOPOLOGY VALUES (1, 'LM_LAND_COVER', 'AREA', 'LM_LC_SURFACE,LM_LC_SURFACE,LM_LC_SURFACE_L,LM_LC_SURFACE_L,LM_LAND_COVER_TSUR');");

            // The digitized input is 50 to pick the existing building, then the square as the
            // boundary, and (5,5) as the centroid.
            Run("WORKFLOW AddBuildingElement", "WFFIELD \"Building Type\" Gebaeude", "WFCONTROL \"Building Add Insurance=False\" \"Add House Entrance=False\"",
                $"WFBUTTON OK 50 \"{Square}\" \"\" \"5,5\"");

            Assert.Equal(4, Features("LM_LC_SURFACE_L", "GEOM").Length);
            // The surface refers to building 50, so no new building is made.
            Assert.Equal(new[] { "1 50" }, Features("LM_LC_SURFACE", "ID_LC_TYPE", "FID_BU_BUILDING"));
        }
    
        [Fact]
        public void TheHouseEntranceSettingsKeepTheLocationAndAHouseNumberWithASemicolon()
        {
            var items = new[] { new ComboBoxData.DataItem("Bahnhofstrasse"), new ComboBoxData.DataItem("Dorfstrasse") };
            // Every call builds the data object with the same arguments, so the second instance
            // reads back what the first one saved.
            InformationButtonData Data() => new InformationButtonData(new WorkflowSupport(session.Document), "k", "T", "C", "T1", false, true, "T2", false, true, "LM", "Entrance") { AvailableComboBoxItems = items };
            var saved = Data();
            saved.SelectedItem = items[1];
            // The house number contains a semicolon; the check shows it survives the save and
            // reload together with the selected street.
            saved.Content1 = "12;14";
            saved.SaveSettings();

            var retrieved = Data();
            retrieved.RetrieveSettings();

            // The null-conditional keeps a missing selection from throwing, so a failure shows up
            // as a text mismatch.
            Assert.Equal("Dorfstrasse 12;14", retrieved.SelectedItem?.Text + " " + retrieved.Content1);
        }

        [Fact]
        public void TheInformationSettingsKeepTheItemAndAContentWithASemicolon()
        {
            var items = new[] { new ComboBoxData.DataItem("AV93"), new ComboBoxData.DataItem("AV01") };
            InformationData Data() => new InformationData(new WorkflowSupport(session.Document), "k", "T", "C", "T1", "LM", "Information") { AvailableComboBoxItems = items };
            var saved = Data();
            saved.SelectedItem = items[1];
            // The same save and reload for InformationData, this time with the semicolon in
            // Content.
            saved.Content = "Mauer;Nord";
            saved.SaveSettings();

            var retrieved = Data();
            retrieved.RetrieveSettings();

            Assert.Equal("AV01 Mauer;Nord", retrieved.SelectedItem?.Text + " " + retrieved.Content);
        }

        [Fact]
        public void TheJobDatesFormWritesTheDatesOfTheMutationPerimeterOfAPendingJob()
        {
            // Job 3's LM_ADMINISTRATIVE topic is pending (state 2): the form lists the job.
            Sql(@"CREATE TABLE TB_JOB_STATE (ID INTEGER PRIMARY KEY, NAME TEXT, DELETE_STATE INTEGER, FINAL_STATE INTEGER); INSERT INTO TB_JOB_STATE VALUES (2, 'Pending', 0, 0);
                  CREATE TABLE IF NOT EXISTS TB_TOPIC (ID INTEGER PRIMARY KEY, NAME TEXT, CAPTION TEXT); INSERT INTO TB_TOPIC (ID, NAME) VALUES (40, 'LM_ADMINISTRATIVE');
                  CREATE TABLE TB_JOB_TOPIC (ID INTEGER PRIMARY KEY, JOB_ID INTEGER, TOPIC_ID INTEGER); INSERT INTO TB_JOB_TOPIC VALUES (1, 3, 40);
                  CREATE TABLE TB_JOB_TOPIC_STATE (JOB_TOPIC_ID INTEGER, JOB_STATE_ID INTEGER); INSERT INTO TB_JOB_TOPIC_STATE VALUES (1, 2);
                  INSERT INTO TB_JOB (ID, NAME) VALUES (3, 'Mutation 3');
                  INSERT INTO LM_AD_MUTPERIMETER (FID, ID_JOB, JOB_VERSION) VALUES (50, 3, 31);");

            // The form picks job 3 by name, sets the legalized date and presses update; job 3's
            // perimeter is FID 50.
            Run("WORKFLOW SetJobDates", "WFCONTROL \"CmbBxJobs=Mutation 3\"", "WFFIELD DtpDateLegalized 2026-12-13", "WFCONTROL BtnUpdate");

            // Only DATE_LEGALIZED is written; DATE1, which is not set on the form, stays null.
            var perimeter = Connection.FeatureClasses["LM_AD_MUTPERIMETER"].GetFeature(50);
            Assert.Equal(new DateTime(2026, 12, 13), perimeter.Attributes["DATE_LEGALIZED"].ValueDateTime);
            Assert.True(perimeter.Attributes["DATE1"].IsDBNull);
        }

        [Fact]
        public void TheJobDatesFormWithoutAListedJobOffersNoUpdate()
        {
            // No job has a pending or open LM_ADMINISTRATIVE topic: the form lists none.
            Run("WORKFLOW SetJobDates", "WFCONTROL BtnUpdate");

            // The button's state is read from the output lines, where the update button is
            // reported as disabled.
            Assert.Contains(output.ToString().Split('\n'), l => l.Contains("BtnUpdate =") && l.Contains("(disabled)"));
            // Nothing selects another job here, so job 1 is still the selected job.
            Assert.Equal(1, Connection.Jobs.Selected?.ID);
        }
    }
}
