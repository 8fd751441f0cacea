/*
 * Supplies the report with its four header rows, four footer rows and its logo path. Each value is
 * read as a string from the document settings, using the theme and keys held by a
 * ReportController. The logo getter also turns an empty setting into the default picture name, and
 * cuts a path in a Map\Pics directory down to its file name.
 */
using Autodesk.Map.IM.Forms.Report.PlugIn;
using System;
using Autodesk.Map.IM.Settings;

namespace BELDERIX.IM.API.ReportPlugIn
{
    public class GBReportPlugin : Scripting
    {
        /// <summary>
        /// Used here only for its setting theme and key names; it holds no connection or other
        /// state.
        /// </summary>
        private ReportController reportController = new ReportController();
        
        public string GetReportHeaderRow1()
        {
            // Reads with Dependency.ALL, the same dependency ReportController uses for the logo
            // setting; the other header and footer getters differ from this one only in the key.
            return Document.Settings.ReadString(reportController.ItemThema, reportController.ItemKeyHeader1, Dependency.ALL);
        }
        public string GetReportHeaderRow2()
        {
            return Document.Settings.ReadString(reportController.ItemThema, reportController.ItemKeyHeader2, Dependency.ALL);
        }
        public string GetReportHeaderRow3()
        {

            return Document.Settings.ReadString(reportController.ItemThema, reportController.ItemKeyHeader3, Dependency.ALL);
        }
        public string GetReportHeaderRow4()
        {
            return Document.Settings.ReadString(reportController.ItemThema, reportController.ItemKeyHeader4, Dependency.ALL);
        }
        public string GetReportFooterRow1()
        {
            return Document.Settings.ReadString(reportController.ItemThema, reportController.ItemKeyFooter1, Dependency.ALL);
        }
        public string GetReportFooterRow2()
        {
            return Document.Settings.ReadString(reportController.ItemThema, reportController.ItemKeyFooter2, Dependency.ALL);
        }
        public string GetReportFooterRow3()
        {
            return Document.Settings.ReadString(reportController.ItemThema, reportController.ItemKeyFooter3, Dependency.ALL);
        }
        public string GetReportFooterRow4()
        {

            return Document.Settings.ReadString(reportController.ItemThema, reportController.ItemKeyFooter4, Dependency.ALL);
        }
        public string GetReportLogoPath()
        {
            /*
             * If logo not seleceted, return default picture path.
             * If the logo picture is located in the AutoCAD Map PICS folder, return only the name not the entire path so report works.
             */
            
            string logoPath = Document.Settings.ReadString(reportController.ItemThema, reportController.ItemKeyLogo, Dependency.ALL);

            if(string.IsNullOrEmpty(logoPath))
                logoPath = ImageHelper.GetDefaultPictureName();

            // The check is case-sensitive and looks only at how the directory ends. For example,
            // C:\Prog\Map\Pics\logo.png becomes logo.png. A bare default name has an empty
            // directory, so it passes through unchanged.
            if (System.IO.Path.GetDirectoryName(logoPath).EndsWith(@"\Map\Pics"))
                logoPath = System.IO.Path.GetFileName(logoPath);
            
            return logoPath;
        }
    }
}
