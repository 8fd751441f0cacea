/*
 * Exercises the LandCH item API (OwProperty, BuBuilding, AdLot) against a host document seeded
 * from the embedded LandCH.sql. Part of the checks go through host commands (FEATUREITEM, INSERT,
 * UPDATE), whose bool result tells success and whose report lands in output. The rest call the
 * static Get, CreateNew and IsValidFeature members directly with Connection. The whole SQL script
 * runs as one command in the constructor.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.LandCH.API.Tests
{
    /// <summary>
    /// Each test opens a new in-memory document in the host with the parcels of LandCH.sql and the
    /// LandCH API loaded.
    /// </summary>
    public class LandCHApiTests
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public LandCHApiTests()
        {
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(OwProperty).Assembly.Location });
            session.Start(null);
            using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream("LandCH.sql")))
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql.ReadToEnd();
                command.ExecuteNonQuery();
            }
        }

        private TBConnection Connection => session.Document.Connection;

        [Fact]
        public void FeatureItemReadsAParcelWithItsNumberDomainBuildingsAndLabel()
        {
            // FEATUREITEM prints the item class in parentheses, then each attribute and each
            // relation getter indented by two spaces.
            Assert.True(session.Execute("FEATUREITEM LM_OW_PROPERTY 10"));

            var text = output.ToString();
            Assert.Contains("LM_OW_PROPERTY 10 (OwProperty)", text);
            Assert.Contains("  PROPERTY_NUMBER = 123", text);
            Assert.Contains("  AREA_TOTAL = 512.5", text);
            // A newline right after "= " shows that the null attribute is printed as an empty
            // value.
            Assert.Contains("  FID_AD_MUTPERIMETER = " + Environment.NewLine, text);
            Assert.Contains("  GetNdNumberDomain: LM_ND_NUMBER_DOMAIN 1", text);
            Assert.Contains("  GetBuBuildings: 2 LM_BU_BUILDING", text);
            Assert.Contains("  GetOwPropertyLabels: 1 LM_OW_PROPERTY_TBL", text);
        }

        [Fact]
        public void InsertCreatesTheFeatureThroughItsItemWithTheNextFid()
        {
            Assert.True(session.Execute("INSERT LM_BU_BUILDING FID_OW_PROPERTY=11 REGBL_EGID=190000004 BUILDING_NUMBER=7"));

            // The next FID of the document's one sequence: label 30 is the highest.
            Assert.Contains("Inserted LM_BU_BUILDING 31", output.ToString());
            // FID_OW_PROPERTY=11 in the INSERT makes the new building a child of parcel 11, which
            // the API now reports.
            var parcel = OwProperty.Get(Connection, 11);
            Assert.Equal(2, parcel.GetBuBuildingsCount());
            // The earlier building comes first, then the inserted one with EGID 190000004.
            Assert.Equal(new long?[] { 190000003, 190000004 }, parcel.GetBuBuildings().Select(b => b.RegblEgid));
            // BuildingNumber is compared as a double, hence 7d.
            Assert.Equal(7d, BuBuilding.Get(Connection, 31).BuildingNumber);
            Assert.Equal(11, BuBuilding.Get(Connection, 31).GetOwProperty().FID);
        }

        [Fact]
        public void UpdateWritesTheChangedValuesAndANullBack()
        {
            // A name with nothing after "=" writes a null. The attributes not named keep their
            // values, as the last two asserts check.
            Assert.True(session.Execute("UPDATE LM_OW_PROPERTY 10 PROPERTY_NUMBER=125 AREA_TOTAL="));

            var parcel = OwProperty.Get(Connection, 10);
            Assert.Equal("125", parcel.PropertyNumber);
            Assert.Null(parcel.AreaTotal);
            Assert.Equal("CH680632178945", parcel.EgrisEgrid);
            Assert.Equal(1, parcel.IdentndFID);
        }

        [Fact]
        public void UnknownFidsGiveNullOrAreLeftOut()
        {
            Assert.Null(OwProperty.Get(Connection, 99));
            // Unknown FIDs in the list are dropped. The result keeps the requested order, 11
            // before 10, rather than sorting by FID.
            Assert.Equal(new long[] { 11, 10 }, OwProperty.Get(Connection, new long[] { 11, 99, 10 }).Select(p => p.FID));
        }

        [Fact]
        public void AParcelWithoutLinksHasNoParentAndOnlyItsOwnChildren()
        {
            var parcel = OwProperty.Get(Connection, 11);

            Assert.Null(parcel.IdentndFID);
            Assert.Null(parcel.GetNdNumberDomain());
            Assert.Empty(parcel.GetOwPropertyLabels());
            // Before any insert, parcel 11 has exactly one building, FID 22.
            Assert.Equal(new long[] { 22 }, parcel.GetBuBuildings().Select(b => b.FID));
        }

        [Fact]
        public void OnlyFeaturesOfItsOwnClassAreValidForAnItem()
        {
            var building = Connection.FeatureClasses["lm_bu_building"].GetFeature(20);

            Assert.True(BuBuilding.IsValidFeature(building));
            Assert.False(OwProperty.IsValidFeature(building));
            Assert.False(OwProperty.IsValidFeature(null));
            // The constructor rejects a feature of another class with ArgumentException.
            // IsValidFeature returns false for such a feature and for null.
            Assert.Throws<ArgumentException>(() => new OwProperty(building));
        }

        [Fact]
        public void CreateNewNeedsAConnectionAndTheFeatureClass()
        {
            Assert.Throws<ArgumentNullException>(() => OwProperty.CreateNew(null));
            // The document has no LM_AD_LOT class, so CreateNew throws
            // FeatureClassNotFoundException. The INSERT command for the same class returns false
            // instead of throwing.
            Assert.Throws<FeatureClassNotFoundException>(() => AdLot.CreateNew(Connection));
            Assert.False(session.Execute("INSERT LM_AD_LOT NAME_NUMBER=1"));
        }
    }
}
