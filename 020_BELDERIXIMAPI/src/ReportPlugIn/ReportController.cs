/*
 * Holds the settings theme and keys for the report header, footer and logo, and moves the logo
 * setting between storage and ImageHelper. Settings are read and written either through a
 * Document's settings or through a connection's TbSettings, the latter taking the dependency as a
 * string. SetNewImageInReports validates a new logo, stores its path and then repositions the logo
 * from the stored value, so the write has to come before the repositioning. Read failures give an
 * empty string, which ImageHelper treats as the default image.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;
using System;
using System.IO;

namespace BELDERIX.IM.API.ReportPlugIn
{
    public class ReportController
    {

        /// <summary>
        /// All report settings live under this one theme; each key below names one header row, one
        /// footer row or the logo path.
        /// </summary>
        private string itemThema = "BELDERIX.Reports.Options";
        private string itemKeyHeader1 = "ReOpHeaRow01";
        private string itemKeyHeader2 = "ReOpHeaRow02";
        private string itemKeyHeader3 = "ReOpHeaRow03";
        private string itemKeyHeader4 = "ReOpHeaRow04";
        private string itemKeyFooter1 = "ReOpFooRow01";
        private string itemKeyFooter2 = "ReOpFooRow02";
        private string itemKeyFooter3 = "ReOpFooRow03";
        private string itemKeyFooter4 = "ReOpFooRow04";
        private string itemKeyLogo = "LogoPath";
        /*
         * Public properities
         */
        public string ItemThema { get { return itemThema; } }
        public string ItemKeyHeader1 { get { return itemKeyHeader1; } }
        public string ItemKeyHeader2 { get { return itemKeyHeader2; } }
        public string ItemKeyHeader3 { get { return itemKeyHeader3; } }
        public string ItemKeyHeader4 { get { return itemKeyHeader4; } }
        public string ItemKeyFooter1 { get { return itemKeyFooter1; } }
        public string ItemKeyFooter2 { get { return itemKeyFooter2; } }
        public string ItemKeyFooter3 { get { return itemKeyFooter3; } }
        public string ItemKeyFooter4 { get { return itemKeyFooter4; } }
        public string ItemKeyLogo { get { return itemKeyLogo; } }

        /*
         * validation methods
         */
        public bool ValidateImage(TBConnection conn)
        {
            // Validates the logo path currently stored for the connection, not a newly chosen one.
            return ImageHelper.ValidateImage(conn, ReadSetting(conn, ItemKeyLogo, Dependency.ALL.ToString()));
        }

        /// <summary>
        /// Validates the given image path.
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="imagePath"></param>
        /// <returns></returns>
        internal bool ValidateImage(TBConnection conn, string imagePath)
        {
            return ImageHelper.ValidateImage(conn, imagePath);
        }

        /*
         * setting methods
         */
        internal string ReadSetting(Document doc, string itemKey, Dependency dependency)
        {
            try
            {
                // A null document, an empty key, a null value or any error all give an empty
                // string, so this overload never returns null.
                if (doc == null || string.IsNullOrEmpty(itemKey))
                    return string.Empty;

                return doc.Settings.ReadString(ItemThema, itemKey, dependency) ?? string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        internal string ReadSetting(TBConnection conn, string itemKey, string dependency)
        {
            try
            {
                // A null connection throws here and ends in the catch as an empty string; a
                // setting that does not exist also gives an empty string.
                var tbSetting = conn.TbSettings.GetSetting(ItemThema, itemKey, dependency, null);

                if (tbSetting == null) return string.Empty;

                return tbSetting.Value;
            }
            catch
            {
                return string.Empty;
            }
        }

        internal void WriteSetting(Document doc, string text, string itemKey, Dependency dependency)
        {
            try
            {
                // Errors are swallowed, so the caller cannot tell whether the value was written.
                if (doc == null || text == null || string.IsNullOrEmpty(itemKey))
                    return;

                doc.Settings.Write(ItemThema, itemKey, dependency, text);
            }
            catch
            {
                return;
            }
        }

        internal bool WriteSetting(TBConnection conn, string text, string itemKey, string dependency)
        {
            try
            {
                // Empty text passes this check and is stored as is; GetImagePath produces it for
                // the default logo in a Map\Pics folder.
                if (conn == null || text == null || string.IsNullOrEmpty(itemKey))
                    return false;

                // When no setting exists yet, a new one is inserted, with the dependency as its user
                // ("ALL").
                var tbSetting = conn.TbSettings.GetSetting(ItemThema, itemKey, dependency, null);
                if (tbSetting == null)
                {
                    conn.TbSettings.Insert(new TbSetting(ItemThema, itemKey, dependency, null, text));
                    return true;
                }
                // An existing setting keeps its row, and only its value is changed.
                tbSetting.Value = text;
                conn.TbSettings.Update(tbSetting);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /*
         * repositioning images
         */
        public void RepositionImageInReports(Document doc)
        {
            // Both overloads reposition from the stored logo path, so a new path takes effect only
            // after it has been written.
            ImageHelper.RepositionImageInReport(doc.Connection, ReadSetting(doc, ItemKeyLogo, Dependency.ALL));
        }

        public void RepositionImageInReports(TBConnection conn)
        {
            ImageHelper.RepositionImageInReport(conn, ReadSetting(conn, ItemKeyLogo, Dependency.ALL.ToString()));
        }

        /*
         * set new image
         */
        public bool SetNewImageInReports(TBConnection conn, string imagePath)
        {
            // Validation comes first, so a rejected image changes neither the setting nor the
            // report.
            if (ValidateImage(conn, imagePath))
            {
                string image = GetImagePath(imagePath);
                // RepositionImageInReports reads the setting back, so it has to follow this write.
                // If the write fails, the logo is repositioned for the previously stored path and
                // false is returned.
                bool written = WriteSetting(conn, image, ItemKeyLogo, Dependency.ALL.ToString());
                RepositionImageInReports(conn);
                return written;
            }
            return false;
        }

        internal string GetImagePath(string text)
        {
            try
            {
                string imagepath = Path.GetDirectoryName(text);
                // The default picture inside a Map\Pics directory is stored as an empty string,
                // which IsDefaultImage treats as the default. For example,
                // ...\Map\Pics\GB_Logo_Color.png gives "", while D:\Logos\GB_Logo_Color.png, or a
                // bare file name with an empty directory, is returned unchanged.
                if (imagepath.EndsWith(@"\Map\Pics") && ImageHelper.IsDefaultImage(Path.GetFileName(text)))
                    return string.Empty;
                return text;
            }
            catch
            {
                // A null or malformed path ends here as an empty string, which means the default
                // image.
                return string.Empty;
            }
        }
    }
}
