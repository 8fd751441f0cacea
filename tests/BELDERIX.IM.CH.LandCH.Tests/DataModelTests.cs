/*
 * Runs StructureUpdatePlugIn against a connection built with an Oracle identifier. It checks the
 * data model code and settings, new attributes, workflows, info redirects, rules and position
 * finder entries that the update produces. The constructor builds the document by hand: it opens
 * the connection, wraps it in a Document, registers it and makes it active, then creates the TB
 * tables the update writes to. Each call to Update is wrapped in a DialogAnswerer that writes to
 * output. Sql and Rows run statements and read first columns on that same connection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.Sys;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.LandCH.DataModel;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.LandCH.Tests
{
    /// <summary>
    /// The LM CH data model update (enterprise documents only) on an Oracle document played by SQLite,
    /// with the job table the update extends.
    /// </summary>
    public class DataModelTests : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        /// <summary>
        /// Owned by the test rather than the session. Dispose frees it after the session stops.
        /// </summary>
        private readonly TBConnection connection;

        public DataModelTests()
        {
            session = new HostSession(output);
            session.Start(null);
            session.LoadAssemblies(new[] { typeof(StructureUpdatePlugIn).Assembly.Location });
            var identifier = new ConnectionIdentifier.Oracle();
            connection = new TBConnection(identifier, new SysConnection(identifier));
            // Opened before the Document is created around it and made the active document of the
            // host application.
            connection.Open();
            var document = new Document(session.Application, connection);
            session.Application.Documents.Add(document);
            session.Application.ActiveDocument = document;
            // The document's own tables that the update fills.
            Sql(@"CREATE TABLE TB_JOB (ID INTEGER PRIMARY KEY, NAME TEXT, COMMENTARY TEXT); INSERT INTO TB_JOB VALUES (1, 'Live', NULL);
                  CREATE TABLE TB_GN_INFO_REDIRECT (ID INTEGER PRIMARY KEY, F_TABLE_NAME TEXT, DIALOG_TABLE_NAME TEXT, INFO_FILTER TEXT);
                  CREATE TABLE TB_REGENERATE_LABEL (ID INTEGER PRIMARY KEY, F_CLASS_ID INTEGER, LABEL_DEF_ID INTEGER, SQL_STATEMENT TEXT, ATTRIBUTE_NAME TEXT, ACTIVE INTEGER);");
        }

        public void Dispose()
        {
            session.Stop();
            connection.Dispose();
        }

        private void Sql(string sql)
        {
            using (var command = connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the first column of each row as a string, in reader order. A NULL value becomes
        /// an empty string through Convert.ToString.
        /// </summary>
        private List<string> Rows(string sql)
        {
            using (var command = connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                using (var reader = command.ExecuteReader())
                {
                    var rows = new List<string>();
                    while (reader.Read())
                    {
                        rows.Add(Convert.ToString(reader.GetValue(0)));
                    }
                    return rows;
                }
            }
        }

        [Fact]
        public void TheUpdateMakesTheLandCHTablesWorkflowsAndRulesOfCode292()
        {
            // The update helper works on the same connection the assertions query, so its changes
            // are visible to Rows.
            var updateHelper = new DocumentStructure(connection);
            var plugIn = new StructureUpdatePlugIn();
            using (new DialogAnswerer(output))
            {
                plugIn.Update(updateHelper);
            }

            Assert.Equal(new DMCodeNumber(2, 9, 2), plugIn.DataModelCode);
            // The DATAMODEL setting pairs the code 2.9.2 with the stored value 22.0.0 in one row.
            Assert.Equal(new[] { "2.9.2|22.0.0" }, Rows("SELECT ITEMKEY || '|' || ITEMVALUE FROM TB_SETTINGS WHERE ITEMTHEMA = 'DATAMODEL'"));
            Assert.True(connection.FeatureClasses["TB_JOB"].Attributes.Contains("IS_MAINTENANCE"));
            Assert.True(connection.FeatureClasses["LM_IS_ESTATE_OLDNEW"].Attributes.Contains("SEC_7"));
            // The self-join pairs each workflow with its parent through ID_PARENT. ORDER BY w.ID
            // fixes the order, so the expected list also says the general workflow has the lower
            // id.
            Assert.Equal(new[] { "LM CH GENERAL CreateMaintenanceJob|LM CH GENERAL ParentNode|1", "LM CH ACQUISITION CreateProperty|LM CH ACQUISITION ParentNode|5" },
                Rows("SELECT w.NAME || '|' || p.NAME || '|' || w.PRIORITY FROM TB_WORKFLOW w JOIN TB_WORKFLOW p ON p.ID = w.ID_PARENT WHERE w.NAME IN ('LM CH GENERAL CreateMaintenanceJob', 'LM CH ACQUISITION CreateProperty') ORDER BY w.ID"));
            Assert.Contains("LM_OW_REAL_ESTATE|LM_OW_PROPERTY", Rows("SELECT F_TABLE_NAME || '|' || DIALOG_TABLE_NAME FROM TB_GN_INFO_REDIRECT"));
            Assert.Contains(connection.FeatureClasses["LM_OW_PROPERTY"].RuleBases, r => r.RuleDef.Name == "LM_MutationRelation_BI");
        }

        [Fact]
        public void TheDropDownPositionFindersOfTheUpdateReadTheirViewsRows()
        {
            using (new DialogAnswerer(output))
            {
                // The update must run first: the LM tables and the position finder entries exist
                // only afterwards.
                new StructureUpdatePlugIn().Update(new DocumentStructure(connection));
            }
            // House 12a of the Hauptstrasse, a road section of that street, and property 100 with its real estate.
            Sql(@"INSERT INTO LM_LO_LOCATION_NAME (FID, FID_LO_LOCATION, LOCATION_NAME) VALUES (1, 10, 'Hauptstrasse');
                  INSERT INTO LM_BU_HOUSE_ENTRANCE (FID, GEOM, FID_LO_LOCATION, HOUSE_NUMBER) VALUES (2, 'POINT (5 5)', 10, '12a');
                  INSERT INTO LM_LO_ROAD_SECTION (FID, GEOM, FID_LO_LOCATION) VALUES (3, 'LINESTRING (0 0, 10 0)', 10);
                  INSERT INTO LM_OW_PROPERTY (FID, PROPERTY_NUMBER) VALUES (4, '100');
                  INSERT INTO LM_OW_REAL_ESTATE (FID, GEOM, FID_OW_PROPERTY) VALUES (5, 'POINT (1 1)', 4);");

            // Found reads the position finder entry with the given id, keeps its non-null column
            // names and queries them from the entry's table. Each row's columns are joined with
            // "|" and the rows with ";". For example, entry 6013 has no second input column, so
            // its one row reads FID, geometry and property number: "5|POINT (1 1)|100".
            string Found(long id)
            {
                var entry = connection.PositionFinder[id];
                // Filtering out null column names keeps the generated SELECT valid for entries
                // with fewer input columns.
                var columns = new[] { entry.PrimaryKeyColumn, entry.GeometryColumn, entry.InputColumn1, entry.InputColumn2 }.Where(c => c != null);
                return string.Join(";", Rows($"SELECT {string.Join(" || '|' || ", columns)} FROM {entry.TableName}"));
            }

            // The row joins entrance 2 with the name stored for location 10, so it carries both
            // the street name and the house number.
            Assert.Equal("2|POINT (5 5)|Hauptstrasse|12a", Found(6010));
            Assert.Equal("5|POINT (1 1)|100", Found(6013));
            Assert.Equal("3|LINESTRING (0 0, 10 0)|Hauptstrasse", Found(6014));
        }

        [Fact]
        public void TheUpdateGoesOnlyWithThePlotExtension()
        {
            var plugIn = new StructureUpdatePlugIn();

            // With only this plug-in in the list, IsCompatible refuses and gives a non-empty
            // message.
            Assert.False(plugIn.IsCompatible(new List<DocumentStructureUpdatePlugIn> { plugIn }, out var message));
            Assert.False(string.IsNullOrEmpty(message));
        }
    }
}
