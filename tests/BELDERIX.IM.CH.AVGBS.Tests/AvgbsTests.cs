/*
 * Drives the AVGBS part end to end through a HostSession with host commands (BATCH, DOCMENU, FORM,
 * WFCONTROL, JOBSTATE, DATAMODELUPDATE), then checks the collected session output and the
 * resulting table rows with scalar SQL queries. Input files come from the avgbs-tests folder
 * beside the test assembly. Export tests write into a new temp folder or file and remove it in a
 * finally block. Expected messages and file names are taken from the part's Resources, so the
 * assertions match the texts the part itself uses.
 */
using System;
using System.IO;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.CH.AVGBS.Properties;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.AVGBS.Tests
{
    /// <summary>
    /// Each test opens a new in-memory document with the tables of Document.sql in the host, with
    /// this part loaded, as the Oracle schema of a user of its own (the part keeps one AVGBS
    /// instance per schema).
    /// </summary>
    public class AvgbsTests
    {
        /// <summary>
        /// Resolved from the test assembly's location rather than the working directory, so the XML
        /// inputs are found wherever the test runner starts.
        /// </summary>
        private static readonly string Files = Path.Combine(Path.GetDirectoryName(typeof(AvgbsTests).Assembly.Location), "avgbs-tests");
        /// <summary>
        /// Collects everything the session writes across all commands of one test; the assertions
        /// search this whole text for success and error messages.
        /// </summary>
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public AvgbsTests()
        {
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(AVGBSDocPlugin).Assembly.Location });
            session.Start(null);
            // Document.sql is an embedded resource of this test assembly; its whole text is sent
            // as a single command text, so the script may chain several statements.
            using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream("Document.sql")))
            {
                Execute(sql.ReadToEnd());
            }
            // The N format gives 32 hex digits without dashes, so the schema name is U followed by
            // a value that is new for every test instance.
            session.Execute("ORACLESCHEMA U" + Guid.NewGuid().ToString("N"));
        }

        /// <summary>
        /// Read on each use, so the helpers always reach the connection of the session's current
        /// document.
        /// </summary>
        private TBConnection Connection => session.Document.Connection;

        /// <summary>
        /// Runs SQL without a result; used for the schema script and for test setup, where several
        /// statements are often joined with semicolons.
        /// </summary>
        private void Execute(string sql)
        {
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the first column of the first row through Convert.ToString, so a null result
        /// becomes an empty string and a count(*) compares as "0" or "1".
        /// </summary>
        private string Query(string sql)
        {
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                return Convert.ToString(command.ExecuteScalar());
            }
        }

        /// <summary>
        /// Keeps a menu path or file path containing spaces or slashes together as one argument of
        /// the host command.
        /// </summary>
        private static string Quoted(string text) => "\"" + text + "\"";

        [Fact]
        public void BatchImportsOwnershipAndLinksPeoplePropertiesAndRights()
        {
            // Mode 7 with an input file reads the ownership transfer and writes the persons,
            // properties and ownerships checked below.
            session.Execute("BATCH AVGBSBatchExecuter OperationMode=7 InputFileName=" + Path.Combine(Files, "Ownership.xml"));

            Assert.Contains(Resources.SuccessfullyFinished, output.ToString());
            // All person columns are joined with '|' so one scalar query checks them together;
            // substr keeps only the first ten characters, the date part of BIRTH_DATE.
            Assert.Equal("Muster|Anna|5|10|1970-05-17", Query("select NAME || '|' || FIRST_NAME || '|' || ID_GENDER || '|' || ID_PERSON_TYPE || '|' || substr(BIRTH_DATE, 1, 10) from AVGBS_PERSON"));
            // The property is matched to LM_OW_PROPERTY 100 by its EGRID.
            Assert.Equal("100|100|4", Query("select PROPERTY_NUMBER || '|' || FID_OW_PROPERTY || '|' || ID_PROPERTY_TYPE from AVGBS_PROPERTY"));
            // Exactly one ownership row must join the imported person to the imported property
            // with the share stored as the texts '1' and '2'.
            Assert.Equal("1", Query("select count(*) from AVGBS_PERSON_OWNERSHIP o, AVGBS_PERSON p, AVGBS_PROPERTY g where o.FID_OWNING_PERSON = p.FID and o.FID_OWNED_PROPERTY = g.FID and o.SHARE_NUMERATOR = '1' and o.SHARE_DENOMINATOR = '2'"));
        }

        [Fact]
        public void ImportMenuWritesEnforcementStatesForTheJobOfTheMutationNumber()
        {
            var file = Path.Combine(Files, "EnforcementStates.xml");
            // The menu item and the file are quoted separately; OK is the last input given to the
            // command.
            session.Execute($"DOCMENU DocumentMenu {Quoted("Import/AV-GBS/" + Resources.EnfStatesImpMnuItem)} {Quoted(file)} OK");

            Assert.Contains(Resources.ImportSuccessfully, output.ToString());
            // One state row carries both the mutation number 1234 and job 7, the job that number
            // belongs to in the document's data.
            Assert.Equal("5|1234|ZH0200000042|7", Query("select ID_ENF_STATE_TYPE || '|' || MUT_NUMBER || '|' || IDENTND || '|' || JOB_ID from AVGBS_ENFORCEMENT_STATE"));
            // The import also stores the full path of the chosen file under IMPORTPATH.
            Assert.Equal(Path.GetFullPath(file), Query("select ITEMVALUE from TB_SETTINGS where ITEMKEY = 'IMPORTPATH'"));
        }

        [Fact]
        public void PropertyFormMenuKeepsTheExportList()
        {
            // Property 100 goes onto the export list from its own form.
            session.Execute($"FORM LM_OW_PROPERTY 100 {Quoted("AV-GBS/" + Resources.AddPropertyToLst)} OK");
            // The form is opened on FIDs 100 and 101 together, and the filtered set is added to
            // the list.
            session.Execute($"FORM LM_OW_PROPERTY 100,101 {Quoted("AV-GBS/" + Resources.AddFilteredPropertiesToLst)} OK");
            // After this removal only 101's row is left; 100 took ID 1 in the first call, so the
            // row reads 2:101:0 with EXPORTED still 0.
            session.Execute($"FORM LM_OW_PROPERTY 100 {Quoted("AV-GBS/" + Resources.RemovePropertyFromLst)} OK");

            // 100 was added once (and found again when the filter added it), 101 took the next ID.
            Assert.Equal("2:101:0", Query("select group_concat(ID || ':' || FID_OW_PROPERTY || ':' || EXPORTED) from TB_AVGBS_PROP_EXPORT"));
        }

        [Fact]
        public void BatchExportsTheExportListAsValidPropertyDescriptionsAndMarksThemExported()
        {
            // A folder of its own for this run; the batch writes into it and the finally block
            // deletes it with its contents.
            var folder = Path.Combine(Path.GetTempPath(), "avgbs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // Puts property 100 on the export list directly as row ID 1 with EXPORTED 0.
                Execute("INSERT INTO TB_AVGBS_PROP_EXPORT VALUES (1, 100, NULL, 0)");
                // Mode 2 exports the list; the trailing separator makes OutputFileName a folder,
                // and the file inside it is named by PropertyDescFilenameCH.
                session.Execute("BATCH AVGBSBatchExecuter OperationMode=2 OutputFileName=" + folder + Path.DirectorySeparatorChar);

                Assert.Contains(Resources.SuccessfullyFinished, output.ToString());
                // BatchXmlErrors is the message the invalid-import test expects for a rejected
                // file; none may appear for this export.
                Assert.DoesNotContain(Resources.BatchXmlErrors, output.ToString());
                var xml = File.ReadAllText(Path.Combine(folder, Resources.PropertyDescFilenameCH));
                Assert.Contains("<Flaechenmass>812.5</Flaechenmass>", xml);
                Assert.Contains("<BFSNr>261</BFSNr>", xml);
                // Land cover: the decoded types with their areas rounded to one decimal.
                Assert.Contains("<Art>befestigt.Trottoir</Art>\n            <Flaechenmass>692.4</Flaechenmass>", xml.Replace("\r", string.Empty));
                // A successful export flags the list row of 100 with 1.
                Assert.Equal("1", Query("select EXPORTED from TB_AVGBS_PROP_EXPORT where FID_OW_PROPERTY = 100"));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void InvalidTransferFileIsRejectedAndImportsNothing()
        {
            var file = Path.Combine(Path.GetTempPath(), "avgbs-" + Guid.NewGuid().ToString("N") + ".xml");
            // Every BID="b1" attribute is removed from a copy of Ownership.xml while the rest
            // stays unchanged, which makes the file fail the batch's check.
            File.WriteAllText(file, File.ReadAllText(Path.Combine(Files, "Ownership.xml")).Replace(" BID=\"b1\"", string.Empty));
            try
            {
                session.Execute("BATCH AVGBSBatchExecuter OperationMode=7 InputFileName=" + file);

                Assert.Contains(Resources.BatchXmlErrors, output.ToString());
                Assert.DoesNotContain(Resources.SuccessfullyFinished, output.ToString());
                // The failed check leaves AVGBS_PERSON empty, so nothing of the file is imported.
                Assert.Equal("0", Query("select count(*) from AVGBS_PERSON"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void BatchRefusesUnknownModesAndPendingJobsWithoutTheOwnershipTopic()
        {
            // Mode 9 is refused; the message is BatchError formatted with UnsupportedOpMode.
            session.Execute("BATCH AVGBSBatchExecuter OperationMode=9");
            Assert.Contains(string.Format(Resources.BatchError, Resources.UnsupportedOpMode), output.ToString());

            // Job 7 has its LM_OWNERSHIP topic in the open state, not pending.
            Execute("UPDATE TB_JOB_TOPIC_STATE SET JOB_STATE_ID = 1");
            session.Execute("BATCH AVGBSBatchExecuter OperationMode=5 JobId=7");
            // TopicIsNotInJob is formatted with the topic name Eigentum.
            Assert.Contains(string.Format(Resources.TopicIsNotInJob, "Eigentum"), output.ToString());
        }

        [Fact]
        public void AvgbsClassesCannotBeMadeJobEnabled()
        {
            // The test creates TB_DICTIONARY itself with two writable classes: AVGBS_PERSON in
            // topic 2 and LM_OW_PROPERTY in topic 1.
            Execute("CREATE TABLE TB_DICTIONARY (F_CLASS_ID INTEGER, F_CLASS_NAME TEXT, READ_ONLY INTEGER, TOPIC_ID INTEGER); INSERT INTO TB_DICTIONARY VALUES (30, 'AVGBS_PERSON', 0, 2), (31, 'LM_OW_PROPERTY', 0, 1)");
            var classes = Connection.FeatureClasses;

            // Enabling is refused for the AVGBS class while disabling it is accepted, and the LM
            // class can still be enabled, so the refusal belongs to the class and not to the call.
            Assert.False(classes.ChangeJobEnableState(classes["AVGBS_PERSON"], true));
            Assert.True(classes.ChangeJobEnableState(classes["AVGBS_PERSON"], false));
            Assert.True(classes.ChangeJobEnableState(classes["LM_OW_PROPERTY"], true));
        }

        [Fact]
        public void DeletingAnOwnershipJobRecordsItsAnnulment()
        {
            // Job 7 is set to state 3, and the dialog's comment box is filled before BtnOk
            // confirms; the output reports that state as Deleted.
            session.Execute("JOBSTATE 7 3 \"RtxtBxComment=Mutation zurueckgezogen\" BtnOk");

            Assert.Contains("Job 1234 is Deleted", output.ToString());
            // The annulment row gets ID 1 and stores the job ID 7, the mutation number 1234 as
            // NAME, the IDENTND and the comment typed in the dialog.
            Assert.Equal("1|7|1234|ZH0200000042|Mutation zurueckgezogen", Query("select ID || '|' || JOB_ID || '|' || NAME || '|' || IDENTND || '|' || COMMENTARY from TB_AVGBS_DEL_JOBS"));
        }

        [Fact]
        public void BatchExportsAnAnnulledJobAsMutationTable()
        {
            // An annulled job set up directly: row ID 3 for job 9 with number 1240, not yet
            // exported.
            Execute("INSERT INTO TB_AVGBS_DEL_JOBS VALUES (3, 9, '1240', 'ZH0200000042', 'Mutation zurueckgezogen', 0)");
            var folder = Path.Combine(Path.GetTempPath(), "avgbs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // AnnulatedJobId is the row ID in TB_AVGBS_DEL_JOBS, not the job ID; row 3 becomes
                // the element with TID x3 below.
                session.Execute("BATCH AVGBSBatchExecuter OperationMode=6 AnnulatedJobId=3 OutputFileName=" + folder + Path.DirectorySeparatorChar);

                Assert.Contains(Resources.SuccessfullyFinished, output.ToString());
                var xml = File.ReadAllText(Path.Combine(folder, Resources.WithdrawnMutationFilenameCH));
                Assert.Contains("<GB2AV.Mutationstabelle.AVMutationsAnnulation TID=\"x3\">", xml);
                Assert.Contains("<Nummer>1240</Nummer>", xml);
                Assert.Equal("1", Query("select EXPORTED from TB_AVGBS_DEL_JOBS"));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void DeletingAJobWithoutTheOwnershipTopicRecordsNothing()
        {
            // Every job-topic row is moved to topic 2, so job 7 no longer has the ownership topic
            // and its deletion records nothing.
            Execute("UPDATE TB_JOB_TOPIC SET TOPIC_ID = 2");
            session.Execute("JOBSTATE 7 3");

            Assert.Contains("Job 1234 is Deleted", output.ToString());
            Assert.Equal("0", Query("select count(*) from TB_AVGBS_DEL_JOBS"));
        }

        [Fact]
        public void BatchExportsThePendingJobAsMutationTable()
        {
            var folder = Path.Combine(Path.GetTempPath(), "avgbs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // Mode 5 exports job 7, whose ownership topic is pending in the document's data
                // (the refusal test sets it to open to get the error).
                session.Execute("BATCH AVGBSBatchExecuter OperationMode=5 JobId=7 OutputFileName=" + folder + Path.DirectorySeparatorChar);

                Assert.Contains(Resources.SuccessfullyFinished, output.ToString());
                Assert.DoesNotContain(Resources.BatchXmlErrors, output.ToString());
                // Carriage returns are removed so the multi-line expected fragments match whatever
                // newline the writer uses.
                var xml = File.ReadAllText(Path.Combine(folder, Resources.MutationInformationFilenameCH)).Replace("\r", string.Empty);
                Assert.Contains("<EndeTechnBereit>2026-12-01</EndeTechnBereit>", xml);
                Assert.Contains("<NBIdent>ZH0200000042</NBIdent>", xml);
                // 102 was deleted by the job; 101 lies in the job's perimeter, takes 25 m2 of 100
                // and is affected as the job inserted its real estate.
                Assert.Contains("<geloeschteGrundstuecke>\n          <GB2AV.GrundstueckNummer>\n            <Nummer>102</Nummer>", xml);
                // These fragments also fix the writer's indentation, so any change to its
                // formatting fails the checks.
                Assert.Contains("<Korrektur>2</Korrektur>\n        <korrigiertesFlaechenmass>902</korrigiertesFlaechenmass>", xml);
                Assert.Contains("<Nummer>100</Nummer>\n              </GB2AV.GrundstueckNummer>\n            </von>\n            <Flaechenmass>25</Flaechenmass>", xml);
                Assert.Contains("<betroffeneGrundstuecke REF=\"x101\" />", xml);
                // Property 100 appears only as the source in von, never as an element of its own
                // with TID x100.
                Assert.DoesNotContain("TID=\"x100\"", xml);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void BatchExportsAPendingJobWithoutMutationPerimeterAsNormalMutation()
        {
            // With no mutation perimeter rows, the same job is exported with istProjektMutation
            // set to Normal.
            Execute("DELETE FROM LM_AD_MUTPERIMETER");
            var folder = Path.Combine(Path.GetTempPath(), "avgbs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                session.Execute("BATCH AVGBSBatchExecuter OperationMode=5 JobId=7 OutputFileName=" + folder + Path.DirectorySeparatorChar);

                Assert.Contains(Resources.SuccessfullyFinished, output.ToString());
                Assert.Contains("<istProjektMutation>Normal</istProjektMutation>", File.ReadAllText(Path.Combine(folder, Resources.MutationInformationFilenameCH)));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void BatchExportsTheAreaABuildingRightTakesOfTheBuildingRightItLiesIn()
        {
            // Building right 111 (level 2, 100 m2) lies inside building right 110 (level 1, 2500 m2).
            Execute(@"INSERT INTO LM_OW_PROPERTY VALUES (110, '110', NULL, 1, 4, 1, NULL, NULL), (111, '111', NULL, 1, 4, 1, NULL, NULL);
                INSERT INTO LM_OW_DPR VALUES (210, 110, 1, 2500, 'POLYGON ((200 0, 250 0, 250 50, 200 50, 200 0))'), (211, 111, 2, 100, 'POLYGON ((210 10, 220 10, 220 20, 210 20, 210 10))');
                INSERT INTO LM_IS_DPR_ESTATE VALUES (210, 300, 2500);");
            // Empty tables with FID_PRIM, FID_SEC and AREA columns are added for the export of 111
            // to read.
            foreach (var table in new[] { "LM_IS_DPR_LOCALNA", "LM_IS_DPR_MUNICIP", "LM_IS_DPR_PCP", "LM_IS_DPR_PLAN", "LM_IS_DPR_SO_LINE", "LM_IS_DPR_SO_POIN", "LM_IS_DPR_SURFACE", "LM_IS_DPR_SURF_PR", "LM_IS_SO_SURF_DPR" })
            {
                Execute($"CREATE TABLE {table} (FID_PRIM INTEGER, FID_SEC INTEGER, AREA REAL)");
            }
            var folder = Path.Combine(Path.GetTempPath(), "avgbs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // Mode 4 exports the property FIDs listed in PropertyFids, here only 111.
                session.Execute("BATCH AVGBSBatchExecuter OperationMode=4 PropertyFids=111 OutputFileName=" + folder + Path.DirectorySeparatorChar);

                var xml = File.ReadAllText(Path.Combine(folder, Resources.PropertyDescFilenameCH)).Replace("\r", string.Empty);
                // Worked example: 111's square 210..220 by 10..20 lies inside 110's square
                // 200..250 by 0..50, so it is written on x110 with its own 10 × 10 = 100 m2.
                Assert.Contains("<flaeche REF=\"x111\" />\n        <liegt_auf REF=\"x110\" />\n        <Flaechenmass>100</Flaechenmass>", xml);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void BatchExportsTheLocalityInTheConfiguredLanguage()
        {
            // Adds a building with an entrance in a postcode area whose locality 930 has two
            // names, Zuerich and Zurich, and sets the AVGBS LANGUAGE to fra.
            Execute(@"UPDATE LM_LC_SURFACE SET FID_BU_BUILDING = 900 WHERE FID = 400; INSERT INTO LM_BU_BUILDING VALUES (900, 1001);
                INSERT INTO LM_BU_HOUSE_ENTRANCE VALUES (910, 900, NULL, '5', NULL, NULL); INSERT INTO LM_LO_NPA6 VALUES (920, 8000, NULL, 930); INSERT INTO LM_IS_NPA6_HOUSE VALUES (920, 910, 0);
                INSERT INTO LM_LO_LOCALITY_NAME VALUES (940, 930, 'Zuerich', 2), (941, 930, 'Zurich', 3); INSERT INTO TB_SETTINGS VALUES ('AVGBS', 'LANGUAGE', 'fra', 'ALL');");
            var folder = Path.Combine(Path.GetTempPath(), "avgbs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                session.Execute("BATCH AVGBSBatchExecuter OperationMode=4 PropertyFids=100 OutputFileName=" + folder + Path.DirectorySeparatorChar);

                // Zurich rather than Zuerich shows the name was picked by the LANGUAGE setting.
                Assert.Contains("<Ortschaft>Zurich</Ortschaft>", File.ReadAllText(Path.Combine(folder, Resources.PropertyDescFilenameCH)));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ExportMenuShowsTheExportFormInTheWorkflowFlyIn()
        {
            // The export menu opens no dialog but puts ExportForm into the workflow fly-in, and
            // the output reports this together with the fly-in's title.
            session.Execute("DOCMENU DocumentMenu Export/" + Resources.AVGBS);

            Assert.Contains("Workflow fly-in shows ExportForm", output.ToString());
            Assert.Contains("Workflow fly-in title: " + Resources.AVGBSExport, output.ToString());
        }

        [Fact]
        public void DataModelUpdateBuildsTheModelWithTheChosenImplementationAndFillsTheListIDs()
        {
            // Clears every setting and replaces LM_OW_PROPERTY with a bare two-column table, so
            // the update starts with no recorded version and adds its columns itself.
            Execute("DELETE FROM TB_SETTINGS; DROP TABLE LM_OW_PROPERTY; CREATE TABLE LM_OW_PROPERTY (FID INTEGER PRIMARY KEY, PROPERTY_NUMBER TEXT)");
            // The update dialog is answered with a sender name and delete jobs unchecked, then
            // confirmed.
            session.Execute("DATAMODELUPDATE StructureUpdatePlugIn \"TxtBxSenderName=Geometer Muster\" ChkBxUseDelJobs=False BtnOk");

            Assert.DoesNotContain(Resources.UpdateDomainValueFailedMessage, output.ToString());
            // The AVGBS settings are ordered by key and joined with '|' so all three compare as
            // one string.
            Assert.Equal("IMPLEMENTATION=CH|SENDERNAME=Geometer Muster|USE_DEL_JOBS=False", Query("select group_concat(ITEMKEY || '=' || ITEMVALUE, '|') from (select * from TB_SETTINGS where ITEMTHEMA = 'AVGBS' order by ITEMKEY)"));
            Assert.Equal("7.0.0", Query("select ITEMVALUE from TB_SETTINGS where ITEMTHEMA = 'DATAMODEL'"));
            // The rebuilt table gains two columns whose names start with AVGBS_AREA_ADJUST.
            Assert.Equal("2", Query("select count(*) from pragma_table_info('LM_OW_PROPERTY') where name like 'AVGBS_AREA_ADJUST%'"));
            // The domain value of ID 7 must equal the text in the DataModel resources.
            Assert.Equal(DataModel.DBResources.domainValueAVGBS_PROPERTY_TYPE_TBD_7, Query("select VALUE from AVGBS_PROPERTY_TYPE_TBD where ID = 7"));
            // The version 1.0.0 triggers give a row without an ID the next one.
            Execute("INSERT INTO TB_AVGBS_DEL_JOBS (JOB_ID) VALUES (9); INSERT INTO TB_AVGBS_DEL_JOBS (JOB_ID) VALUES (10)");
            // IDs 1 and 2 follow from the table starting empty, with rows inserted in that order.
            Assert.Equal("1:9,2:10", Query("select group_concat(ID || ':' || JOB_ID) from TB_AVGBS_DEL_JOBS"));
        }

        [Fact]
        public void DataModelUpdateFromVersion101AsksOnlyForAMissingSenderName()
        {
            // Only SENDERNAME is removed, and version 1.0.1 is recorded as installed, so the
            // update starts after 1.0.0.
            Execute("DELETE FROM TB_SETTINGS WHERE ITEMKEY = 'SENDERNAME'; INSERT INTO TB_SETTINGS VALUES ('DATAMODEL', 'BELDERIX.IM.CH.AVGBS.DataModel.StructureUpdatePlugIn', '1.0.1', 'ALL')");
            session.Execute("DATAMODELUPDATE StructureUpdatePlugIn \"TxtBxSenderName=Nachfuehrungsgeometer\" ChkBxUseDelJobs=False BtnOk");

            // The choices of the dialog are stored with the sender name.
            Assert.Equal("IMPLEMENTATION=CH|SENDERNAME=Nachfuehrungsgeometer|USE_DEL_JOBS=False", Query("select group_concat(ITEMKEY || '=' || ITEMVALUE, '|') from (select * from TB_SETTINGS where ITEMTHEMA = 'AVGBS' order by ITEMKEY)"));
            // Version 1.0.0 (its dialog and triggers) is not run again.
            Assert.Equal("0", Query("select count(*) from sqlite_master where type = 'trigger'"));
        }

        [Fact]
        public void ExportFlyInExportsTheCheckedPropertiesOfTheExportList()
        {
            var file = Path.Combine(Path.GetTempPath(), "avgbs-" + Guid.NewGuid().ToString("N") + ".xml");
            Execute("INSERT INTO TB_AVGBS_PROP_EXPORT VALUES (1, 100, NULL, 0)");
            try
            {
                session.Execute("DOCMENU DocumentMenu Export/" + Resources.AVGBS);
                // Selects the export-list option, passes the quoted path to the file button, then
                // exports.
                session.Execute($"WFCONTROL RbtnPropLst=True BtnFilename {Quoted(file)} BtnExport OK");

                Assert.Contains(Resources.ExportSuccessfully, output.ToString());
                Assert.Contains("<Flaechenmass>812.5</Flaechenmass>", File.ReadAllText(file));
                Assert.Equal("1", Query("select EXPORTED from TB_AVGBS_PROP_EXPORT"));
                // EXPORTPATH stores the folder of the file, whereas the menu import stores the
                // file's full path under IMPORTPATH.
                Assert.Equal(Path.GetDirectoryName(file), Query("select ITEMVALUE from TB_SETTINGS where ITEMKEY = 'EXPORTPATH'"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ExportFlyInExportsThePendingJobWithItsPlanAndTheAnnulledJob()
        {
            var folder = Path.Combine(Path.GetTempPath(), "avgbs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // An empty plan file is enough, as only its name is written into DateinamePlan.
            File.WriteAllText(Path.Combine(folder, "plan.pdf"), string.Empty);
            Execute("INSERT INTO TB_AVGBS_DEL_JOBS VALUES (3, 9, '1240', 'ZH0200000042', 'Mutation zurueckgezogen', 0)");
            try
            {
                session.Execute("DOCMENU DocumentMenu Export/" + Resources.AVGBS);
                // The pending job is chosen by its number 1234 and exported together with the plan
                // file.
                session.Execute($"WFCONTROL RbtnPendingJob=True CmbBxPendingJobs=1234 BtnFilename {Quoted(Path.Combine(folder, "mut.xml"))} BtnMapFilename {Quoted(Path.Combine(folder, "plan.pdf"))} BtnExport OK");
                // The fly-in is opened a second time to export the annulled job row 3 into
                // del.xml.
                session.Execute("DOCMENU DocumentMenu Export/" + Resources.AVGBS);
                session.Execute($"WFCONTROL RbtnDelJob=True BtnFilename {Quoted(Path.Combine(folder, "del.xml"))} BtnExport OK");

                var xml = File.ReadAllText(Path.Combine(folder, "mut.xml"));
                Assert.Contains("<DateinamePlan>plan.pdf</DateinamePlan>", xml);
                Assert.Contains("<NBIdent>ZH0200000042</NBIdent>", xml);
                Assert.Contains("<Nummer>1240</Nummer>", File.ReadAllText(Path.Combine(folder, "del.xml")));
                Assert.Equal("1", Query("select EXPORTED from TB_AVGBS_DEL_JOBS"));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ExportFlyInExportsThePropertiesThePropertyFormFilters()
        {
            var file = Path.Combine(Path.GetTempPath(), "avgbs-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                // The fly-in opens in filter mode on the live job; the filter is the one of the opened property form.
                session.Execute("DOCMENU DocumentMenu Export/" + Resources.AVGBS);
                session.Execute("WFCONTROL BtnPropAttrDlg");
                // Opening the property form on 100 gives the filter that BtnPropFilter then takes
                // over.
                session.Execute("FORM LM_OW_PROPERTY 100");
                session.Execute($"WFCONTROL BtnPropFilter BtnFilename {Quoted(file)} BtnExport OK");

                var xml = File.ReadAllText(file);
                Assert.Contains("<Nummer>100</Nummer>", xml);
                // The absence of 101 shows that only the form's filter was exported, not the whole
                // table.
                Assert.DoesNotContain("<Nummer>101</Nummer>", xml);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ExportFlyInExitHidesThePanelAndKeepsTheSettings()
        {
            session.Execute("DOCMENU DocumentMenu Export/" + Resources.AVGBS);
            // Unchecks dependent properties and leaves the fly-in without exporting.
            session.Execute("WFCONTROL ChkBxExpDepProperties=False BtnExit");

            // Exit removes the control from the fly-in, yet the checkbox value is still written to
            // EXP_DEPENDENT_PROPERTIES.
            Assert.Null(session.WorkflowSupport.WorkflowExplorerFlyIn.Control);
            Assert.Equal("False", Query("select ITEMVALUE from TB_SETTINGS where ITEMKEY = 'EXP_DEPENDENT_PROPERTIES'"));
        }
    }
}
