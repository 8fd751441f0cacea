using System.IO;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.CH.LandCH.DialogPlugIns;
using BELDERIX.IM.CH.LandCH.PropertiesInJob;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.LandCH.Tests
{
    /// <summary>
    /// Each test opens a new in-memory document in the host with the rows of LandCH.sql and the
    /// LandCH module loaded.
    /// </summary>
    public class LandCHTests
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public LandCHTests()
        {
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(LmLoLocationNameTblDialogPlugIn).Assembly.Location });
            session.Start(null);
            using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream("LandCH049.sql")))
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql.ReadToEnd();
                command.ExecuteNonQuery();
            }
        }

        private TBConnection Connection => session.Document.Connection;

        private string LabelText(long fid) => Connection.FeatureClasses["LM_LO_LOCATION_NAME_TBL"].GetFeature(fid).Attributes["LABEL_TEXT"].ValueString;

        [Fact]
        public void SavingTheIndexesOfANameLabelCutsItsTextFromTheLocationName()
        {
            Assert.True(session.Execute("FORM LmLoLocationNameTblDialogPlugIn LM_LO_LOCATION_NAME_TBL 2"));
            Assert.True(session.Execute("FORMSAVE START_INDEX=1 END_INDEX=8"));

            Assert.Equal("Oberdorf", LabelText(2));
        }

        [Fact]
        public void OnlyTheLabelsOfTheSubstringDefinitionsGetTheCutText()
        {
            Assert.True(session.Execute("FORM LmLoLocationNameTblDialogPlugIn LM_LO_LOCATION_NAME_TBL 3"));
            Assert.True(session.Execute("FORMSAVE START_INDEX=1 END_INDEX=8"));

            Assert.Equal("Oberdorfstrasse", LabelText(3));
        }

        [Fact]
        public void AnIndexPastTheNameKeepsTheWholeName()
        {
            Assert.True(session.Execute("FORM LmLoLocationNameTblDialogPlugIn LM_LO_LOCATION_NAME_TBL 2"));
            Assert.True(session.Execute("FORMSAVE START_INDEX=9 END_INDEX=40"));

            Assert.Equal("Oberdorfstrasse", LabelText(2));
        }

        [Fact]
        public void AJobIsPendingOrOpenByTheStateOfItsOwnershipTopicOnly()
        {
            var job3 = Connection.Jobs[3];
            var job4 = Connection.Jobs[4];

            Assert.True(JobStateChecker.IsJobStateInPending(job3));
            Assert.False(JobStateChecker.IsJobStateInOpen(job3));
            Assert.False(JobStateChecker.IsJobStateInPending(job4));
            Assert.True(JobStateChecker.IsJobStateInOpen(job4));
        }
    }
}
