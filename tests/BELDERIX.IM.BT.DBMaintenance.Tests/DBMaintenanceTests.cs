/*
 * Runs the metadata and OID maintenance checks on a small SQLite schema created inside the host's
 * document. The constructor starts the host with both check assemblies loaded and creates topics,
 * dictionary rows, pipes, valves and metadata tables. Check<T> then builds a check bound to that
 * document and connection, so tests can call Analyze, Fix and a private OID-writing method
 * directly. Dispose stops the session, then disposes the connection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.DBMaintenance;
using Autodesk.Map.IM.DBMaintenance.Checks;
using Belderix.Host;
using OidType = BELDERIX.IM.API.Interlis2OID.OidType;
using BELDERIX.IM.BT.DBMaintenance.Interlis2OID;
using BELDERIX.IM.BT.DBMaintenance.Interlis2OID.Models;
using Mono.Data.Sqlite;
using Xunit;
using MetadataCheck039 = BELDERIX.IM.BT.DBMaintenance.Metadata.OneClickInvalidMetadataObjects;
using MetadataCheck040 = BELDERIX.IM.BT.DBMaintenance.Metadata.OneClickMaintenance.OneClickInvalidMetadataObjects;

namespace BELDERIX.IM.BT.DBMaintenance.Tests
{
    /// <summary>
    /// The maintenance checks of 039 and 040 on the host's document: pipes 10 (OID set) and 11 (empty
    /// ILI2_OID, ILI2_OID_MODEL set), valve 20, metadata records 1 and 2 (inactive), and metadata links
    /// 500 (pipe 10), 501 (no feature 99), 502 (no feature) and 503 (valve 20). The licence server
    /// refuses, so the host runs no check; the tests call them past the check, as the host would.
    /// </summary>
    public class DBMaintenanceTests : IDisposable
    {
        /// <summary>
        /// Holds the host's console output; the licence test counts the refusal lines in it.
        /// </summary>
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public DBMaintenanceTests()
        {
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(OneClickIli2OidValue).Assembly.Location, typeof(MetadataCheck040).Assembly.Location });
            session.Start(null);
            // TB_DICTIONARY maps class ids 101, 102, 201 and 202 to the four tables and to topic 1
            // or 2. In GB_MD_OBJECT, FID_METADATA_INFO refers to GB_MD_INFO and FID_FEATURE to a
            // pipe or valve.
            Sql(@"CREATE TABLE TB_TOPIC (ID INTEGER PRIMARY KEY, NAME TEXT, CAPTION TEXT);
                  CREATE TABLE TB_DICTIONARY (F_CLASS_ID INTEGER, F_CLASS_NAME TEXT, READ_ONLY INTEGER, TOPIC_ID INTEGER);
                  CREATE TABLE WA_PIPE (FID INTEGER PRIMARY KEY, GEOM LINE, NAME TEXT, ILI2_OID TEXT, ILI2_OID_MODEL TEXT);
                  CREATE TABLE WA_VALVE (FID INTEGER PRIMARY KEY, GEOM POINT, NAME TEXT);
                  CREATE TABLE GB_MD_INFO (FID INTEGER PRIMARY KEY, NAME_NUMBER TEXT, ACTIVE INTEGER);
                  CREATE TABLE GB_MD_OBJECT (FID INTEGER PRIMARY KEY, FID_METADATA_INFO INTEGER, FID_FEATURE INTEGER);
                  INSERT INTO TB_TOPIC VALUES (1, 'WA', 'Wasser'), (2, 'MD_METADATA', 'Metadaten');
                  INSERT INTO TB_DICTIONARY VALUES (101, 'WA_PIPE', 0, 1), (102, 'WA_VALVE', 0, 1), (201, 'GB_MD_INFO', 0, 2), (202, 'GB_MD_OBJECT', 0, 2);
                  INSERT INTO WA_PIPE VALUES (10, NULL, 'P1', 'CH1234AB00000001', 'M0'), (11, NULL, 'P2', '', 'M1');
                  INSERT INTO WA_VALVE VALUES (20, NULL, 'V1');
                  INSERT INTO GB_MD_INFO VALUES (1, 'MD-01', 1), (2, 'MD-02', 0);
                  INSERT INTO GB_MD_OBJECT VALUES (500, 1, 10), (501, 2, 99), (502, 1, NULL), (503, 2, 20);");
        }

        public void Dispose()
        {
            // Connection is reached through session.Document, and here that happens after Stop has
            // run.
            session.Stop();
            Connection.Dispose();
        }

        private TBConnection Connection => session.Document.Connection;

        /// <summary>
        /// The object initializer sets Document and Connection after the parameterless constructor
        /// that the new() constraint requires.
        /// </summary>
        private T Check<T>() where T : DatabaseCheck, new() => new T { Document = session.Document, Connection = Connection };

        [Fact]
        public void TheHostRunsTheChecksOnlyWithALicence()
        {
            // Both runs go through the host, which checks the licence first. With the server
            // refusing, each run writes one not-supported line and changes nothing.
            session.RunDatabaseCheck(new[] { "OneClickIli2OidValue" });
            session.RunDatabaseCheck(new[] { "OneClickInvalidMetadataObjects", "FIX" });

            Assert.Equal(2, output.ToString().Split('\n').Count(l => l.Contains("The check is not supported for this document.")));
            // All four metadata links are still there, so the FIX argument deleted nothing.
            Assert.Equal(4, Sql("SELECT COUNT(*) FROM GB_MD_OBJECT"));
        }

        [Fact]
        public void MetadataCheck039FindsLinksToMissingFeaturesAndFixDeletesThem() => LinksToMissingFeaturesAreFoundAndDeleted(Check<MetadataCheck039>());

        [Fact]
        public void MetadataCheck040FindsLinksToMissingFeaturesAndFixDeletesThem() => LinksToMissingFeaturesAreFoundAndDeleted(Check<MetadataCheck040>());

        private void LinksToMissingFeaturesAreFoundAndDeleted(DatabaseCheck check)
        {
            // Analyze runs first and Fix after it on the same instance; Results and FixedIssues
            // are read only once both have run.
            check.Analyze(new ConsoleStatusDisplay(false));
            ((IFixable)check).Fix(new ConsoleStatusDisplay(false));

            // Link 501 (missing feature 99) and link 502 (no feature, shown blank) are reported
            // with feature, record id and record name. Links 500 and 503 point at existing pipe 10
            // and valve 20.
            Assert.Equal(new[] { "MetadataObjectMissing: 99 | 2 | MD-02", "MetadataObjectMissing:  | 1 | MD-01" }, check.Results.Select(r => r.ToString()));
            Assert.Equal(2, ((IFixable)check).FixedIssues);
            // Only links 500 and 503 remain in GB_MD_OBJECT.
            Assert.Equal("500,503", string.Join(",", Connection.FeatureClasses["GB_MD_OBJECT"].GetFeatures().Select(f => f.FID)));
        }

        /// <summary>
        /// Analyze and Fix ask first with WPF's MessageBox, which does not load under Mono: the test
        /// starts past the questions, where Fix writes the new OIDs of a class that Analyze found.
        /// </summary>
        [Fact]
        public void TheOidRepairFillsTheEmptyOidsAndReportsThoseItCannotCreate()
        {
            var pipes = Connection.FeatureClasses["WA_PIPE"];
            var check = Check<OneClickIli2OidValue>();
            // The counter starts at zero, so the assertion below counts only what the two Fill
            // calls do.
            check.FixedIssues = 0;

            // The first call writes a standard OID with prefix CH1234AB into pipe 11's ILI2_OID.
            // The second, with OidType.None, writes nothing and leaves an error message instead.
            Fill(check, pipes, "ILI2_OID", OidType.STANDARDOID, "CH1234AB");
            Fill(check, pipes, "ILI2_OID_MODEL", OidType.None, string.Empty);

            Assert.Matches("^CH1234AB[0-9A-Z]{8}$", pipes.GetFeature(11).Attributes["ILI2_OID"].ValueString);
            // Pipe 10 was not listed as missing, so it keeps its OID.
            Assert.Equal("CH1234AB00000001", pipes.GetFeature(10).Attributes["ILI2_OID"].ValueString);
            // One issue counted: only the ILI2_OID write succeeded.
            Assert.Equal(1, check.FixedIssues);
            Assert.Equal("Error: WA_PIPE FID 11: no OID written into ILI2_OID_MODEL", check.Messages.Single().ToString());
        }

        private static void Fill(OneClickIli2OidValue check, FeatureClass featureClass, string attribute, OidType oidType, string prefix)
        {
            // Builds the input the private method takes: one class with one attribute, and feature
            // 11 as the only feature lacking a value.
            var found = new FeatureClassWithMissingOidValues(featureClass);
            found.OidAttributes.Add(attribute, new OidAttribute(attribute) { FeaturesWithMissingOidValue = { 11 } });
            // CreateOidsForFeatureClass is private, so it is reached by reflection. Invoke wraps
            // any exception it throws in a TargetInvocationException.
            typeof(OneClickIli2OidValue).GetMethod("CreateOidsForFeatureClass", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(check, new object[] { found, oidType, prefix, new ConsoleStatusDisplay(false) });
        }

        private long Sql(string sql)
        {
            using (var command = new SqliteCommand(sql, Connection.Database))
            {
                // ExecuteScalar gives null for statements with no result, such as the
                // CREATE/INSERT batch. The ?? turns that into 0, so one helper serves both scripts
                // and counts.
                return Convert.ToInt64(command.ExecuteScalar() ?? 0L);
            }
        }
    }
}
