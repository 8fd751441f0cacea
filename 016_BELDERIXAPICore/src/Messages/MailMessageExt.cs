/*
 * Writes a MailMessage to an .eml file without sending it. An SmtpClient set to a pickup directory
 * drops the message into a fresh temporary folder beside the target. The newest .eml there is
 * moved to the target path, and the folder is removed. The file can then be rewritten to carry an
 * X-Unsent header.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text.RegularExpressions;

namespace BELDERIX.API.Core.Messages {
	public static class MailMessageExt
	{
		public static bool Save(this MailMessage message, string filePath, bool setMessageUnsent = true)
		{
			// The GUID gives each save its own pickup directory. CreateDirectory below also
			// creates the parent folder if it does not exist yet.
			var tempDirectory = Path.Combine(Path.GetDirectoryName(filePath), $"MailTemp_{Guid.NewGuid()}");
			using (var smtpClient = new SmtpClient
			{
				UseDefaultCredentials = true,
				DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory,
				PickupDirectoryLocation = tempDirectory // MESSAGE DON'T ACTUALLY GET SENT. Expects a valid, local directory
			})
			{
				try
				{
					if (Directory.Exists(tempDirectory))
					{
						Directory.Delete(tempDirectory, true);
					}

					Directory.CreateDirectory(tempDirectory);
					smtpClient.Send(message);

					var fileInTempDirectory = new DirectoryInfo(tempDirectory).GetFiles("*.eml").OrderByDescending(f => f.LastWriteTime).FirstOrDefault();

					if (fileInTempDirectory == null)
					{
						Directory.Delete(tempDirectory, true);
						return false;
					}
					// MoveTo throws if filePath already exists, and the catch then returns false.
					fileInTempDirectory.MoveTo(filePath);

					Directory.Delete(tempDirectory, true);

					if (setMessageUnsent)
					{
						// The rewrite's result is ignored, so Save returns true even if the header
						// could not be changed.
						SetMessageUnsent(filePath);
					}

					return true;
				}
				catch
				{
					return false;
				}
			}
		}

		private static bool SetMessageUnsent(string filePath)
		{
			try
			{
				string text = System.IO.File.ReadAllText(filePath);
				// Each match of "From: " up to a CRLF is replaced, wherever it occurs in the text.
				// This drops the sender line and marks the message as an unsent draft for mail
				// clients that honour X-Unsent.
				text = Regex.Replace(text, "From: .*?\r\n", "X-Unsent: 1\r\n");
				System.IO.File.WriteAllText(filePath, text);
				return true;
			}
			catch
			{
				return false;
			}
		}
	}
}
