/*
 * Plug-in subclasses for the tests to create. Three option pages run their base setup and then
 * make the page writeable; a designation rule and an SQL view are built with fixed arguments. The
 * two Licensed classes ask the licence manager to activate a V4 licence for this test assembly.
 */
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.DataModel;
using BELDERIX.IM.API.FeatureRules;
using BELDERIX.IM.API.Interlis2;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.ReportPlugIn;

namespace BELDERIX.IM.API.Tests
{
    // Subclasses as the module parts write them on the bases of this part. The modules' own ones
    // check their licence first; these begin past that check, except the two Licensed ones, which
    // check it as the modules do.

    public sealed class AutofieldsPage : OptionPageAutofields
    {
        /// <summary>
        /// IsWriteable is set after base.OnInitPage returns, so whatever the base setup assigned,
        /// the page ends up writeable.
        /// </summary>
        public override void OnInitPage()
        {
            base.OnInitPage();
            IsWriteable = true;
        }
    }

    public sealed class ReportPage : GBReportOptionPage
    {
        public override void OnInitPage()
        {
            base.OnInitPage();
            IsWriteable = true;
        }
    }

    public sealed class OidPage : Ili2OptionPage
    {
        public OidPage()
            : base(true)
        {
        }

        public override void OnInitPage()
        {
            base.OnInitPage();
            IsWriteable = true;
        }
    }

    public sealed class DesignationPrefixRule : CreatePrefixWithFidDesignationFeatureRule
    {
        public DesignationPrefixRule()
            : base("CHWA0001")
        {
        }
    }

    public sealed class ValveView : ViewSQLBase
    {
        public ValveView()
        {
            ViewName = "V_VALVE";
            ViewCaption = "Valves";
            Type = Autodesk.Map.IM.Data.FeatureClassType.Point;
        }

        /// <summary>
        /// The two dialects give different rows: only the SQLite query leaves out valves whose
        /// DESIGNATION is null.
        /// </summary>
        protected override string GetOracleSQL() => "SELECT FID, DESIGNATION FROM WA_VALVE";

        protected override string GetSQLiteSQL() => "SELECT FID, DESIGNATION FROM WA_VALVE WHERE DESIGNATION IS NOT NULL";
    }

    public sealed class LicensedApplicationPlugIn : ApplicationPlugIn
    {
        /// <summary>
        /// Returns what ActivateLicenseV4 answers for this assembly under the fixed product and
        /// plug-in names. Nothing is cached here, so each call asks the licence manager again.
        /// </summary>
        public override bool LicenseAvailable() => LicenseManager.GetInstance().ActivateLicenseV4(GetType().Assembly, "Test product", "Test plug-in");
    }

    public sealed class LicensedDateModificationRule : DateModificationFeatureRule
    {
        public override bool LicenseAvailable() => LicenseManager.GetInstance().ActivateLicenseV4(GetType().Assembly, "Test product", "Test rule");
    }
}
