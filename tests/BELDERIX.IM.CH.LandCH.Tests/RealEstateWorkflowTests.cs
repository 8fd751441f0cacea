/*
 * Runs the split and merge real estate workflows through host commands on a document whose
 * structure the StructureUpdatePlugIn builds. The constructor needs its steps in this order: it
 * creates the base tables, runs the update, and only then adds the canton, number domain, topology
 * row, boundary points and two properties. Each test first writes boundary lines and centroids
 * through Parcels, runs the workflow commands with Run, and checks the resulting features as
 * space-joined attribute strings.
 */
using System;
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
    /// Split Real Estate and Merge Real Estates, started as the user picks them in the workflow explorer, on the updated
    /// Oracle document with the real estate area topology LM_REAL_ESTATE (its TB_TOPOLOGY row as the update makes it): the
    /// surfaces follow the boundary lines and centroids written.
    /// </summary>
    public class RealEstateWorkflowTests : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public RealEstateWorkflowTests()
        {
            session = new HostSession(output);
            session.Start(null);
            session.LoadAssemblies(new[] { typeof(StructureUpdatePlugIn).Assembly.Location });
            session.Execute("ORACLESCHEMA LM");
            // TB_JOB, TB_GN_INFO_REDIRECT and TB_REGENERATE_LABEL are created before the update
            // runs.
            Sql(@"CREATE TABLE TB_JOB (ID INTEGER PRIMARY KEY, NAME TEXT, COMMENTARY TEXT, JOB_TEMPLATE_ID INTEGER); INSERT INTO TB_JOB VALUES (1, 'Live', NULL, NULL);
                  CREATE TABLE TB_GN_INFO_REDIRECT (ID INTEGER PRIMARY KEY, F_TABLE_NAME TEXT, DIALOG_TABLE_NAME TEXT, INFO_FILTER TEXT);
                  CREATE TABLE TB_REGENERATE_LABEL (ID INTEGER PRIMARY KEY, F_CLASS_ID INTEGER, LABEL_DEF_ID INTEGER, SQL_STATEMENT TEXT, ATTRIBUTE_NAME TEXT, ACTIVE INTEGER);");
            // The update runs inside a DialogAnswerer scope that writes to the same output.
            using (new DialogAnswerer(output))
            {
                new StructureUpdatePlugIn().Update(new DocumentStructure(Connection));
            }
            // The topology row names the five feature classes of LM_REAL_ESTATE. Both properties
            // have type 2 and number domain 900.
            Sql(@"INSERT INTO LM_ND_CANTON_TBD VALUES (17, 'SG', 'SG');
                  INSERT INTO LM_ND_NUMBER_DOMAIN (FID, ID_CANTON, ID_NDCATEGORY, NUMBERND) VALUES (900, 17, 1, 'SG0300000001');
                  CREATE TABLE TB_TOPOLOGY (ID INTEGER PRIMARY KEY, NAME TEXT, TYPE TEXT, F_CLASSES TEXT);
                  INSERT INTO TB_TOPOLOGY VALUES (1, 'LM_REAL_ESTATE', 'AREA', 'LM_OW_REAL_ESTATE,LM_REAL_ESTATE_TCEN,LM_REAL_ESTATE_TEDG,LM_OW_REAL_ESTATE_L,LM_REAL_ESTATE_TSUR');
                  INSERT INTO LM_OW_BOUNDARYPOINT (GEOM) VALUES ('POINT (0 0)'), ('POINT (10 0)'), ('POINT (10 10)'), ('POINT (0 10)'), ('POINT (5 0)'), ('POINT (5 10)'),
                      ('POINT (20 0)'), ('POINT (20 10)');
                  INSERT INTO LM_OW_PROPERTY (FID, PROPERTY_NUMBER, ID_PROPERTY_TYPE, FID_IDENTND) VALUES (10, '1001', 2, 900), (11, '1002', 2, 900);");
        }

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
        /// Joins the named attribute values of each feature with spaces, in the order GetFeatures
        /// returns the features.
        /// </summary>
        private string[] Features(string table, params string[] attributes) =>
            Connection.FeatureClasses[table].GetFeatures().Select(f => string.Join(" ", attributes.Select(a => f.Attributes[a].Value))).ToArray();

        /// <summary>The boundary lines and centroids, written as the user would (the topology forms its surfaces).</summary>
        private void Parcels(string lines, string centroids)
        {
            Sql(lines + centroids);
            var line = Connection.FeatureClasses["LM_OW_REAL_ESTATE_L"].GetFeature(201);
            Connection.FeatureClasses["LM_OW_REAL_ESTATE_L"].UpdateFeature(ref line);
        }

        private void Run(params string[] commands)
        {
            foreach (var command in commands)
            {
                // The host output is the failure message, so a refused command shows what the host
                // reported.
                Assert.True(session.Execute(command), output.ToString());
            }
        }

        [Fact]
        public void ARealEstateIsSplitByItsNewLineIntoTwoProperties()
        {
            // One closed square line with one centroid gives a single surface.
            Parcels("INSERT INTO LM_OW_REAL_ESTATE_L (FID, GEOM) VALUES (201, 'LINESTRING (0 0, 10 0, 10 10, 0 10, 0 0)');",
                "INSERT INTO LM_OW_REAL_ESTATE (FID, GEOM, FID_OW_PROPERTY) VALUES (20, 'POINT (5 5)', 10);");
            Assert.Single(Features("LM_REAL_ESTATE_TSUR", "FID"));

            // The split line runs from (5,0) to (5,10), and (2,5) and (8,5) are the centroids of
            // the two parts; the new property is given number 1003.
            Run("WORKFLOW SplitRealEstate \"5,5\"", "WFCONTROL NewProperty2Key/informationTextBox=1003", "WFBUTTON OK \"5,0;5,10\" \"2,5\" \"\" \"8,5\" \"\"");
            // The old number stays on the first part (its new centroid); the second part's centroid gets a new property
            // (FID 907, the next of the document's one sequence).
            Assert.Equal(new[] { "POINT (2 5) 10", "POINT (8 5) 907" }, Features("LM_OW_REAL_ESTATE", "GEOM", "FID_OW_PROPERTY"));
            Assert.Equal(new[] { "10 1001 2", "11 1002 2", "907 1003 2" }, Features("LM_OW_PROPERTY", "FID", "PROPERTY_NUMBER", "ID_PROPERTY_TYPE"));
            // The two centroids must point at two different parcel surfaces.
            Assert.Equal(2, Features("LM_REAL_ESTATE_TCEN", "FID_TSUR").Distinct().Count());
        }

        [Fact]
        public void TwoNeighbouringRealEstatesAreMergedIntoTheFirstProperty()
        {
            Parcels(@"INSERT INTO LM_OW_REAL_ESTATE_L (FID, GEOM) VALUES (201, 'LINESTRING (10 0, 0 0, 0 10, 10 10)'), (202, 'LINESTRING (10 0, 10 10)'),
                      (203, 'LINESTRING (10 0, 20 0, 20 10, 10 10)');",
                "INSERT INTO LM_OW_REAL_ESTATE (FID, GEOM, FID_OW_PROPERTY) VALUES (20, 'POINT (5 5)', 10), (21, 'POINT (15 5)', 11);");
            Assert.Equal(2, Features("LM_REAL_ESTATE_TSUR", "FID").Length);

            // The points (5,5) and (15,5) pick the two real estates, first property 10's and then
            // 11's.
            Run("WORKFLOW MergeRealEstates", "WFBUTTON OK \"5,5\" \"15,5\"");
            // The shared line goes, and with it the second surface; the first property is kept.
            Assert.DoesNotContain("LINESTRING (10 0, 10 10)", Features("LM_OW_REAL_ESTATE_L", "GEOM"));
            Assert.Equal(new[] { "POLYGON ((10 0, 0 0, 0 10, 10 10, 20 10, 20 0, 10 0))" }, Features("LM_REAL_ESTATE_TSUR", "GEOM"));
            // Property 11 (1002) is removed and property 10 with number 1001 is kept.
            Assert.Equal(new[] { "10 1001" }, Features("LM_OW_PROPERTY", "FID", "PROPERTY_NUMBER"));
        }
    }
}
