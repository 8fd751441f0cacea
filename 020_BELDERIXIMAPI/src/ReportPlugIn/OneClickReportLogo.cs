/*
 * Checks whether the report logo setting of the open document validates against the connection,
 * and offers a fix that repositions images in the reports. Analyze and Fix both stop with an error
 * message when no document is open.
 */
using Autodesk.Map.IM.DBMaintenance.Checks;
using Autodesk.Map.IM.Tools.Localization;
using BELDERIX.IM.API.Properties;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.DBMaintenance;
using Autodesk.Map.IM.Settings;

namespace BELDERIX.IM.API.ReportPlugIn
{
    public class OneClickReportLogo : DatabaseCheck, IFixable
    {

        public override string Title => Resources.ReportLogoOneClickTitle;
        public override string Description => Resources.ReportLogoOneClickDescription;
        private int? fixedIssues;
        public enum ErrorEnum
        {
            ReportImage
        }

        public OneClickReportLogo()
        {
            ResultsTitle = new[]
            {
                Resources.ReportLogoOneClickTitleError
            };
        }

        public override void Analyze(IStatusDisplay statusDisplay)
        {
            if (Document == null)
            {
                Messages.Add(new Message(Resources.norlavan20007msg
                    , Status.Error));
                return;
            }

            var re = new ReportController();
            // The logo setting is read as a file dependency and then validated; a failed check
            // adds a result row.
            var ac = re.ReadSetting(Document, re.ItemKeyLogo, Dependency.File);
            if (!re.ValidateImage(Document.Connection, ac))
            {
                // A run can add at most one row, shown under the single column title set in the
                // constructor.
                Results.Add(new Result(ErrorEnum.ReportImage, new object[] { Resources.ReportLogoOneClickAnalyzeError }));
            }
        }



        public void Fix(IStatusDisplay statusDisplay)
        {
            if (Document == null)
            {
                Messages.Add(new Message(Resources.norlavan20007msg
                    , Status.Error));
                return;
            }

            var re = new ReportController();
            re.RepositionImageInReports(Document);
        }

        public int? FixedIssues 
        { 
            get => fixedIssues;
            set => fixedIssues = value;
        }
    }
}
