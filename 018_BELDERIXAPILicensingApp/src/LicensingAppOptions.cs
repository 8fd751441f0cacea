/*
 * Declares the optional command-line options, parsed with the CommandLine library: licensee email
 * and company name, plus six proxy settings, all kept as raw strings. WriteProxySettings passes
 * each proxy value that is present to a caller-supplied writer under a fixed setting key.
 * AnyValueSet reports whether any option at all was supplied.
 */
using System;
using System.Collections.Generic;
using CommandLine;
using BELDERIX.API.LicensingApp.Properties;

namespace BELDERIX.API.LicensingApp
{
    public sealed class LicensingAppOptions
    {
        [Option('c', "companyname", Required = false, HelpText = "Companyname of the licensee")]
        public string LicenseeCompanyName { get; set; }

        [Option('e', "email", Required = false, HelpText = "Email of the licensee")]
        public string LicenseeEmail { get; set; }

        /// <summary>
        /// Kept as text and passed on unparsed as the ProxyEnabled setting, so nothing here checks
        /// for true or false.
        /// </summary>
        [Option('o', "proxyenabled", Required = false, HelpText = "Proxy enabled = true or false")]
        public string ProxyEnabledString { get; set; }

        [Option('m', "proxymodulename", Required = false, HelpText = "Name of the .net proxy type to load")]
        public string ProxyModulename { get; set; }

        [Option('p', "proxypassword", Required = false, HelpText = "Proxy Password")]
        public string ProxyPassword { get; set; }

        [Option('u', "proxyuser", Required = false, HelpText = "Proxy User")]
        public string ProxyUser { get; set; }

        [Option('i', "proxyuri", Required = false, HelpText = "Proxy Uri")]
        public string ProxyUri { get; set; }

        [Option('d', "proxycredentialsdomain", Required = false, HelpText = "Proxy Credentials Domain")]
        public string ProxyCredentialsDomain { get; set; }

        public string GetUsage()
        {
            return "Help soo,,,,";
        }

        /// <summary>
        /// Calls writeSetting(key, value) once for each proxy option that is not null. The keys
        /// differ from the option names; for example, --proxyenabled is written as ProxyEnabled and
        /// --proxymodulename as ProxyModulename. An empty string is still written, because only
        /// null is skipped. Licensee email and company name are never written here.
        /// </summary>
        public void WriteProxySettings(Action<string, string> writeSetting)
        {
            if (writeSetting == null)
            {
                // A null writer is replaced by a no-op, so the method runs without a target and
                // writes nothing.
                writeSetting = new Action<string, string>((key, value) => { });
            }

            // The values are lambdas, so each property is read while the loop runs, not when the
            // dictionary is built.
            var keysToWrite = new Dictionary<string, Func<string>>
            {
                { "ProxyEnabled", () => ProxyEnabledString },
                { "ProxyModulename", () => ProxyModulename },
                { "ProxyPassword", () => ProxyPassword },
                { "ProxyUser", () => ProxyUser },
                { "ProxyCredentialsDomain", () => ProxyCredentialsDomain },
                { "ProxyUri", () => ProxyUri }
            };

            foreach (var key in keysToWrite)
            {
                var value = key.Value();
                if (key.Value() != null)
                {
                    writeSetting(key.Key, value);
                }
            }
        }

        /// <summary>
        /// Returns true at the first option that is neither null nor empty. A whitespace-only value
        /// counts as set here, while LicenseeUpdater ignores it. For example, -c " " makes this
        /// true, but no company name is saved.
        /// </summary>
        public bool AnyValueSet()
        {
            if (!string.IsNullOrEmpty(LicenseeCompanyName))
            {
                return true;
            }

            if (!string.IsNullOrEmpty(LicenseeEmail))
            {
                return true;
            }

            if (!string.IsNullOrEmpty(ProxyEnabledString))
            {
                return true;
            }

            if (!string.IsNullOrEmpty(ProxyModulename))
            {
                return true;
            }

            if (!string.IsNullOrEmpty(ProxyPassword))
            {
                return true;
            }

            if (!string.IsNullOrEmpty(ProxyUser))
            {
                return true;
            }

            if (!string.IsNullOrEmpty(ProxyUri))
            {
                return true;
            }

            if (!string.IsNullOrEmpty(ProxyCredentialsDomain))
            {
                return true;
            }

            return false;
        }
    }
}
