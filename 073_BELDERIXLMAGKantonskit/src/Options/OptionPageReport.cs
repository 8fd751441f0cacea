using BELDERIX.IM.API.ReportPlugIn;

namespace BELDERIX.LM.AG.Kantonskit.Options
{
    /// <summary>
    /// reportsettings OptionPage for the documents to define e.g. the footer, signatures
    /// styling and more.
    /// </summary>
    public class OptionPageReport : GBReportOptionPage
    {
        /// <summary>
        /// The base initialisation runs first so that the title and write flag set here are not
        /// overwritten.
        /// </summary>
        public override void OnInitPage()
        {
            base.OnInitPage();

            // Menu title of this plug-in.
            MenuTitle = "KK: Berichtseinstellungen";

            IsWriteable = true; //Indizate that you are allowed to write the setting
        }
    }
}
