/*
 * Holds the command-line options that the CommandLine library fills from the arguments: the
 * licensee's company name and email, plus proxy values kept as raw strings. GetUsage turns a
 * parser result into help text. WriteProxySettings passes each proxy value that was given to a
 * setter supplied by the caller, under a fixed key.
 */
using CommandLine;
using System;
using System.Collections.Generic;

namespace BELDERIX.IM.CH.LicensingApp
{
	public sealed class LicensingAppOptions
	{
		[Option('c', "companyname", HelpText = "Companyname of the licensee", Required = false)]
		public string LicenseeCompanyName { get; set; }

		[Option('e', "email", HelpText = "Email of the licensee", Required = false)]
		public string LicenseeEmail { get; set; }

		/// <summary>
		/// Kept as a string, so the value is passed on unparsed and stays null when the option is
		/// omitted.
		/// </summary>
		[Option('o', "proxyenabled", HelpText = "Proxy enabled = true or false", Required = false)]
		public string ProxyEnabledString { get; set; }

		[Option('m', "proxymodulename", HelpText = "Name of the .net proxy type to load", Required = false)]
		public string ProxyModulename { get; set; }

		[Option('p', "proxypassword", HelpText = "Proxy Password", Required = false)]
		public string ProxyPassword { get; set; }

		[Option('u', "proxyuser", HelpText = "Proxy User", Required = false)]
		public string ProxyUser { get; set; }

		[Option('i', "proxyuri", HelpText = "Proxy Uri", Required = false)]
		public string ProxyUri { get; set; }

        [Option('d', "proxycredentialsdomain", HelpText = "Proxy Credentials Domain", Required = false)]
        public string ProxyCredentialsDomain { get; set; }

		/// <summary>
		/// Builds the help text from the option attributes, including any parse errors held in the
		/// parser result.
		/// </summary>
		public string GetUsage(ParserResult<LicensingAppOptions> parserResult)
		{
			return CommandLine.Text.HelpText.AutoBuild(parserResult, helpText => CommandLine.Text.HelpText.DefaultParsingErrorsHandler(parserResult, helpText), example => example);
		}

		public void WriteProxySettings(Action<string, string> writeSetting)
		{
			// A null callback becomes a no-op, so the loop below can call it without a check.
			Action<string, string> safeWriteSetting = writeSetting ?? new Action<string, string>((key, value) => { });
			writeSetting = safeWriteSetting;

			// Getters are read inside the loop; the keys are the names the callback receives for
			// each setting.
			var settings = new Dictionary<string, Func<string>>()
			{
				{ "ProxyEnabled", () => ProxyEnabledString },
				{ "ProxyModulename", () => ProxyModulename },
				{ "ProxyPassword", () => ProxyPassword },
				{ "ProxyUser", () => ProxyUser },
				{ "ProxyCredentialsDomain", () => ProxyCredentialsDomain },
				{ "ProxyUri", () => ProxyUri },
			};

			foreach (var setting in settings)
			{
				var settingValue = setting.Value();
				// Null means the option was not given, so no call is made for it and only supplied
				// options reach the callback; an empty string is still written.
				if (setting.Value() == null) continue;

				writeSetting(setting.Key, settingValue);
			}
		}
	}
}
