/*
 * These tests start a host session with no document file and load the assembly of
 * StructureUpdatePlugIn. They run the embedded Document.sql and move to a fresh Oracle schema
 * name. Most tests call StructureUpdatePlugIn.Update directly on a DocumentStructure over the
 * session's connection, which skips the compatibility check that the host's DATAMODELUPDATE
 * command applies. One test runs that command instead and reads the refusal messages. Rows reads
 * back the first column of a query as strings, so assertions compare ordered string arrays.
 * Dispose stops the session before it disposes the connection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using BELDERIX.LM.AG.Kantonskit.DataModel;
using Belderix.Host;
using Xunit;

namespace BELDERIX.LM.AG.Kantonskit.Tests
{
    /// <summary>
    /// The AG cantonal kit's data model update and feature rules, started from the host on an Oracle
    /// document (Document.sql) with the LM CH classes the kit works on. The LM CH data model the kit
    /// requires is not activated on the host, so the update tests begin past the compatibility check.
    /// </summary>
    public class KantonskitTests : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public KantonskitTests()
        {
            session = new HostSession(output);
            session.Start(null);
            session.LoadAssemblies(new[] { typeof(StructureUpdatePlugIn).Assembly.Location });
            using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream("Document.sql")))
            {
                // Runs before the schema switch, through the document connection that Start
                // opened.
                Execute(sql.ReadToEnd());
            }
            session.Execute("ORACLESCHEMA U" + Guid.NewGuid().ToString("N"));
        }

        public void Dispose()
        {
            // The session is stopped first; the connection it used is disposed afterwards.
            session.Stop();
            Connection.Dispose();
        }

        /// <summary>
        /// Read anew on each use from the session's current document.
        /// </summary>
        private TBConnection Connection => session.Document.Connection;

        [Fact]
        public void DataModelUpdateConfiguresJobStatesTopologiesTemplatesWorkflowsAndRules()
        {
            var update = new DocumentStructure(Connection);

            // Calling Update directly skips IsCompatible, which would refuse here because the LM
            // CH model is not active on the host.
            new StructureUpdatePlugIn().Update(update);

            // Rows concatenates columns with the Oracle || operator, and the ORDER BY fixes the
            // array order the assertion compares.
            Assert.Equal(new[] { "1:rechtskräftig", "2:in Bearbeitung", "3:pendent", "4:Gelöscht" }, Rows("SELECT ID || ':' || NAME FROM TB_JOB_STATE ORDER BY ID"));
            // Ordering by the whole concatenated string puts the two themes and the keys 22 and 23
            // in a fixed order.
            Assert.Equal(new[] { "TOPOLOGYANDJOBS_CHECKESONJOBCHANGESTRANSITIONS|22|1,2", "TOPOLOGYANDJOBS_CHECKESONJOBCHANGESTRANSITIONS|23|1,2", "TOPOLOGYANDJOBS_JOBCHANGEALLOWEDONERROR|22|0", "TOPOLOGYANDJOBS_JOBCHANGEALLOWEDONERROR|23|0" },
                Rows("SELECT ITEMTHEMA || '|' || ITEMKEY || '|' || ITEMVALUE FROM TB_SETTINGS WHERE ITEMTHEMA LIKE 'TOPOLOGY%' ORDER BY 1"));
            Assert.Equal(new[] { "1300|1308", "1300|1309", "1300|1310" }, Rows("SELECT F_CLASS_ID || '|' || LABEL_DEF_ID FROM TB_REGENERATE_LABEL ORDER BY 1"));
            Assert.Equal(new[] { "LM_V_DSPAG_PA_SO_PO_TBL", "LM_V_DSPCH_PROP_LIVE_TBL", "LM_V_DSPCH_PROP_PEND_TBL" }, Rows("SELECT F_CLASS_NAME FROM TB_DICTIONARY WHERE F_CLASS_TYPE = 'A' ORDER BY 1"));
            Assert.Equal(new[] { "7|LM_BU_BUILD_INSURANCE_TBL", "8|LM_V_DSPCH_PROP_LIVE_TBL", "9|LM_V_DSPCH_PROP_PEND_TBL" }, Rows("SELECT ID || '|' || F_TABLE_NAME FROM TB_GN_INFO_REDIRECT ORDER BY ID"));
            // Only the number of job templates is checked, not their content.
            Assert.Equal(9, Rows("SELECT ID FROM TB_JOB_TEMPLATE").Length);
            Assert.Equal(new[] { "LMCH_OWNERSCHIP|1", "LMCH_BUILDING|2", "LMCH_LANDCOVER|3", "LMCH_SINGELOBJECT|4", "LMCH_ADMINISTRATIV|5", "LMCH_PIPE|6" }, Rows("SELECT NAME || '|' || PRIORITY FROM TB_WORKFLOW ORDER BY PRIORITY"));
            // This query has no ORDER BY, which is fine because both label definitions must show
            // the same pair, AUTO_LABEL 0 and ACTIVE 1.
            Assert.Equal(new[] { "0|1", "0|1" }, Rows("SELECT AUTO_LABEL || '|' || ACTIVE FROM TB_LABEL_DEF WHERE ID IN (1201, 1204)"));
            // The update records the version value under the DATAMODEL theme.
            Assert.Equal(new[] { "25.0.0" }, Rows("SELECT ITEMVALUE FROM TB_SETTINGS WHERE ITEMTHEMA = 'DATAMODEL' AND ITEMKEY = '84.9.19'"));
            // Assert.Contains lets the messages come in any order and alongside others.
            Assert.Contains(update.Messages, m => m.Value == "Feature rule LMAG_LinearizeArcs_BIBU on LM_OW_REAL_ESTATE_L");
            Assert.Contains(update.Messages, m => m.Value == "Feature rule LMAG_SetLabelDefaultValues_AI on LM_OW_PROPERTY_TBL");
        }

        [Fact]
        public void UpdateRunsOnlyOnEnterpriseDocumentsTogetherWithTheLmChModel()
        {
            // A second session that never gets ORACLESCHEMA stays on SQLite. It shares the same
            // writer, so both refusal messages end up in one log.
            var sqlite = new HostSession(output);
            sqlite.Start(null);
            sqlite.LoadAssemblies(new[] { typeof(StructureUpdatePlugIn).Assembly.Location });
            sqlite.Execute("DATAMODELUPDATE");
            sqlite.Stop();
            session.Execute("DATAMODELUPDATE");

            // The fixed text ends at "not compatible: ", so the assertion holds whatever reason
            // follows.
            Assert.Contains("Data model update BELDERIX.LM.AG.Kantonskit.DataModel.StructureUpdatePlugIn: not available for SQLite", output.ToString());
            Assert.Contains("Data model update BELDERIX.LM.AG.Kantonskit.DataModel.StructureUpdatePlugIn: not compatible: ", output.ToString());
            // Job state 1 still has its name from Document.sql, compared with "rechtskräftig"
            // after a real update, which shows the refused command changed nothing.
            Assert.Equal(new[] { "Live" }, Rows("SELECT NAME FROM TB_JOB_STATE WHERE ID = 1"));
            // IsCompatible accepts once the list holds a plug-in with data model code 2.9.2, and
            // it reports no message then.
            Assert.True(new StructureUpdatePlugIn().IsCompatible(new List<DocumentStructureUpdatePlugIn> { new LandChModel() }, out var message));
            Assert.Null(message);
        }

        [Fact]
        public void PerimeterRulesWarnOnDeleteAndDateTheLegalizationOnUpdate()
        {
            // The update creates the feature rules that the following host commands trigger.
            new StructureUpdatePlugIn().Update(new DocumentStructure(Connection));

            session.Execute("UPDATE LM_AD_MUTPERIMETER 5 NAME=Neu");
            session.Execute("DELETE LM_AD_MUTPERIMETER 4");

            // StartsWith is used because the stored value may carry a time after today's
            // yyyy-MM-dd date.
            Assert.StartsWith(DateTime.Now.ToString("yyyy-MM-dd"), Rows("SELECT DATE_LEGALIZED FROM LM_AD_MUTPERIMETER WHERE FID = 5")[0]);
            Assert.Contains("Message (Info): WARNING: It is not allowed to delete perimeter objects.", output.ToString());
            // The delete rule only warns, so perimeter 4 is still deleted.
            Assert.Contains("Deleted LM_AD_MUTPERIMETER 4", output.ToString());
        }

        [Fact]
        public void LabelsGetTheDefaultFontAfterInsertAndUpdate()
        {
            new StructureUpdatePlugIn().Update(new DocumentStructure(Connection));

            // Both the updated row 110 and the newly inserted row are expected to end up with font
            // size 6 and text style 2.
            session.Execute("UPDATE LM_OW_PROPERTY_TBL 110 FID_PARENT=101");
            session.Execute("INSERT LM_OW_PROPERTY_TBL FID_PARENT=103");

            Assert.Equal(new[] { "101|6|2", "103|6|2" }, Rows("SELECT FID_PARENT || '|' || ID_FONTSIZE || '|' || ID_TEXTSTYLE FROM LM_OW_PROPERTY_TBL ORDER BY FID"));
        }

        [Fact]
        public void ObsoleteRuleStepRemovesTheKitsInactiveRules()
        {
            var update = new DocumentStructure(Connection);
            // Creates the kit's rules, then deactivates the delete warning so RemoveObsoleteRules
            // has one inactive rule to drop.
            CreateOrReplaceObjectRules.CreateRules(update);
            Connection.RuleBases.First(r => r.RuleDef.Name == "LMAG_WarningDeletePerimeter_AD").Active = false;

            CreateOrReplaceObjectRules.RemoveObsoleteRules(update);

            // Only the active rule that sets the legalization date stays on LM_AD_MUTPERIMETER.
            Assert.Equal(new[] { "LMAG_SetDateLegalizedMutPerimeter_BI" }, Connection.RuleBases.Where(r => r.FeatureClass.Name == "LM_AD_MUTPERIMETER").Select(r => r.RuleDef.Name).ToArray());
        }

        /// <summary>The LM CH data model (2.9.2) in the list of updates.</summary>
        private class LandChModel : DocumentStructureUpdatePlugIn
        {
            /// <summary>
            /// Supplies only a data model code, which is all IsCompatible reads from the list here.
            /// </summary>
            public override DMCodeNumber DataModelCode => new DMCodeNumber(2, 9, 2);
        }

        private void Execute(string sql)
        {
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Convert.ToString turns a DBNull value into an empty string, so NULL cells become "" in
        /// the result.
        /// </summary>
        private string[] Rows(string sql)
        {
            var rows = new List<string>();
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        rows.Add(Convert.ToString(reader.GetValue(0)));
                    }
                }
            }
            return rows.ToArray();
        }
    }
}
