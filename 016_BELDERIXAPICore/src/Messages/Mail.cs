/*
 * Builds a support mail from HTML and attachments, writes it as an .eml file below the user's
 * local application data and opens that file with the shell's default handler for .eml files. Send
 * turns every exception into false.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Mail;
using BELDERIX.API.Core.Properties;

namespace BELDERIX.API.Core.Messages {
	public class Mail
	{
		public bool Send(string htmlString, string fromEmailAddress, IEnumerable<Attachment> attachments)
		{
			try
			{
				var mailMessageHelper = new MailMessageHelper(htmlString, fromEmailAddress, attachments);

				// The timestamp has one-second resolution, so two sends in the same second target
				// the same path; the move inside Save then throws and Send returns false.
				var fileName = $"NORLAVAN_{DateTime.Now:yyyyMMddHHmmss}_mail.eml";
				var pathToSave = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BELDERIX AG", fileName);
				if (mailMessageHelper.SaveToEml(pathToSave))
				{
					Process.Start(new ProcessStartInfo(pathToSave) { UseShellExecute = true });
					return true;
				}
				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public static Attachment CreateXmlAttachment(string attachmentName, Stream contentStream)
		{
			// Rewinds so the attachment reads the stream from its start, for example right after
			// the stream was written. The stream must be seekable.
			contentStream.Position = 0;
			return new Attachment(contentStream, attachmentName, System.Net.Mime.MediaTypeNames.Text.Xml);
		}
	}
}
