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
        private static readonly string Files = Path.Combine(Path.GetDirectoryName(typeof(AvgbsTests).Assembly.Location), "avgbs-tests");
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public AvgbsTests()
        {
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(AVGBSDocPlugin).Assembly.Location });
            session.Start(null);
            using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream("Document.sql")))
            {
                Execute(sql.ReadToEnd());
            }
            session.Execute("ORACLESCHEMA U" + Guid.NewGuid().ToString("N"));
        }

        private TBConnection Connection => session.Document.Connection;

        private void Execute(string sql)
        {
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        private string Query(string sql)
        {
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                return Convert.ToString(command.ExecuteScalar());
            }
        }

        private static string Quoted(string text) => "\"" + text + "\"";

        [Fact]
        public void BatchImportsOwnershipAndLinksPeoplePropertiesAndRights()
        {
            session.Execute("BATCH AVGBSBatchExecuter OperationMode=7 InputFileName=" + Path.Combine(Files, "Ownership.xml"));

            Assert.Contains(Resources.SuccessfullyFinished, output.ToString());
            Assert.Equal("Muster|Anna|5|10|1970-05-17", Query("select NAME || '|' || FIRST_NAME || '|' || ID_GENDER || '|' || ID_PERSON_TYPE || '|' || substr(BIRTH_DATE, 1, 10) from AVGBS_PERSON"));
            // The property is matched to LM_OW_PROPERTY 100 by its EGRID.
            Assert.Equal("100|100|4", Query("select PROPERTY_NUMBER || '|' || FID_OW_PROPERTY || '|' || ID_PROPERTY_TYPE from AVGBS_PROPERTY"));
            Assert.Equal("1", Query("select count(*) from AVGBS_PERSON_OWNERSHIP o, AVGBS_PERSON p, AVGBS_PROPERTY g where o.FID_OWNING_PERSON = p.FID and o.FID_OWNED_PROPERTY = g.FID and o.SHARE_NUMERATOR = '1' and o.SHARE_DENOMINATOR = '2'"));
        }

        [Fact]
        public void ImportMenuWritesEnforcementStatesForTheJobOfTheMutationNumber()
        {
            var file = Path.Combine(Files, "EnforcementStates.xml");
            session.Execute($"DOCMENU DocumentMenu {Quoted("Import/AV-GBS/" + Resources.EnfStatesImpMnuItem)} {Quoted(file)} OK");

            Assert.Contains(Resources.ImportSuccessfully, output.ToString());
            Assert.Equal("5|1234|ZH0200000042|7", Query("select ID_ENF_STATE_TYPE || '|' || MUT_NUMBER || '|' || IDENTND || '|' || JOB_ID from AVGBS_ENFORCEMENT_STATE"));
            Assert.Equal(Path.GetFullPath(file), Query("select ITEMVALUE from TB_SETTINGS where ITEMKEY = 'IMPORTPATH'"));
        }

        [Fact]
        public void PropertyFormMenuKeepsTheExportList()
        {
            session.Execute($"FORMMENU LM_OW_PROPERTY 100 {Quoted("AV-GBS/" + Resources.AddPropertyToLst)} OK");
            session.Execute($"FORMMENU LM_OW_PROPERTY 100,101 {Quoted("AV-GBS/" + Resources.AddFilteredPropertiesToLst)} OK");
            session.Execute($"FORMMENU LM_OW_PROPERTY 100 {Quoted("AV-GBS/" + Resources.RemovePropertyFromLst)} OK");

            // 100 was added once (and found again when the filter added it), 101 took the next ID.
            Assert.Equal("2:101:0", Query("select group_concat(ID || ':' || FID_OW_PROPERTY || ':' || EXPORTED) from TB_AVGBS_PROP_EXPORT"));
        }
    }
}
