/*
 * Wraps one MailMessage that is built once in a constructor and saved as an .eml file through the
 * MailMessage Save extension. One constructor takes the support recipient and subject from
 * resources, and the other takes caller-given addresses.
 */
using System.Collections.Generic;
using System.Net.Mail;
using BELDERIX.API.Core.Linq;
using BELDERIX.API.Core.Properties;

namespace BELDERIX.API.Core.Messages
{
	public class MailMessageHelper
	{
		#region Privatfelder
		private readonly MailMessage mailMessage;
		#endregion Privatfelder

		public MailMessageHelper(string htmlBody, string fromEmailAddress, IEnumerable<Attachment> attachments)
		{
			string senderEmail = string.IsNullOrEmpty(fromEmailAddress) ? TryGetActiveDirectoryUserEmailAddress() : fromEmailAddress;
			mailMessage = GetMailMessage(Resources.SupportMailToAddress, senderEmail, Resources.SupportMailSubject, htmlBody, attachments);
		}

		/// <summary>
		/// This constructor takes from before to, while GetMailMessage takes to first, so the call
		/// below passes them in swapped order.
		/// </summary>
		public MailMessageHelper(string from, string to, string subject, string htmlBody, IEnumerable<Attachment> attachments)
		{
			mailMessage = GetMailMessage(to, from, subject, htmlBody, attachments);
		}

		public bool SaveToEml(string pathToSave)
		{
			// Uses the default setMessageUnsent, so the saved file carries X-Unsent in place of
			// its From line.
			return mailMessage.Save(pathToSave);
		}

		private static MailMessage GetMailMessage(string to, string from, string subject, string htmlBody, IEnumerable<Attachment> attachments)
		{
			var mailMessage = new MailMessage();
			// To.Add parses the string as one or more comma-separated addresses. Null, empty or
			// malformed values throw, as a bad sender does in the line below, and so does the
			// constructor that calls this method.
			mailMessage.To.Add(to);
			mailMessage.From = new MailAddress(from);
			mailMessage.Subject = subject;
			mailMessage.IsBodyHtml = true;
			mailMessage.Body = htmlBody;
			AddAttachments(attachments, mailMessage);
			return mailMessage;
		}

		private static string TryGetActiveDirectoryUserEmailAddress()
		{
			return Properties.Resources.SupportMailFromAddress;
		}

		private static void AddAttachments(IEnumerable<Attachment> attachments, MailMessage mailMessage)
		{
			if (attachments != null)
			{
				// A null collection adds nothing; otherwise items are added in the order
				// IgnoreNullItems yields them.
				foreach (var attachment in attachments.IgnoreNullItems())
				{
					mailMessage.Attachments.Add(attachment);
				}
			}
		}
	}
}
