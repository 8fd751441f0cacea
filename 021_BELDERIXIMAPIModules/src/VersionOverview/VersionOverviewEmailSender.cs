/*
 * Serializes a VersionOverviewController to XML in memory, attaches it as "VersionOverview.xml",
 * and sends it together with the e-mail variant of the HTML report and the BELDERIX ID.
 */
namespace BELDERIX.IM.API.Modules.VersionOverview;

using System.IO;
using System.Net.Mail;
using System.Text;
using System.Xml;
using BELDERIX.API.Core.Messages;

internal sealed class VersionOverviewEmailSender
{

    public void Send(VersionOverviewController versionOverviewController)
    {
        using (var memoryStream = new MemoryStream())
        using (var xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8))
        using (var writer = XmlWriter.Create(xmlTextWriter))
        {
            var mail = new Mail();

            var xmlWriter = new VersionOverviewXmlWriter();
            xmlWriter.Write(writer, versionOverviewController);
            // Both writers are flushed before the attachment is created, so the serialized bytes
            // are already in the memory stream.
            writer.Flush();

            xmlTextWriter.Flush();
            Attachment attachment = Mail.CreateXmlAttachment("VersionOverview.xml", memoryStream);

            // Passing true selects the e-mail template and makes the e-mail information section
            // visible.
            string htmlReport = versionOverviewController.GetHtmlReport(true);
            // The BELDERIX ID is passed with the mail, which may be the "not found" text.
            mail.Send(htmlReport, versionOverviewController.BelderixId, new[] { attachment });
        }
    }
}
