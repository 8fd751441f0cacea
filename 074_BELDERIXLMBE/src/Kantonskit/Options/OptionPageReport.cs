/*
 * Sets up a report option page that reuses GBReportOptionPage's initialization, then gives it a
 * localized menu title and marks it writeable.
 */
using System.Windows.Forms;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Logging;
using Autodesk.Map.IM.Exception;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.IM.API.ReportPlugIn;


namespace BELDERIX.LM.BE.Kantonskit.Options
{
    public class OptionPageReport : GBReportOptionPage
    {
        public override void OnInitPage()
        {
            // The base setup runs first, so the title and writeable flag set here take effect
            // after it.
            base.OnInitPage();
            MenuTitle = BELDERIX.LM.BE.Kantonskit.Properties.Resources.DocOptReportTitle;
            IsWriteable = true;
        }
    }
}
