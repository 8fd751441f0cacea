/*
 * Posts the license and licensee as form data to the license service and turns the reply into a
 * LicenseActivatorResult. Activate walks three proxy strategies in order: none, BasicLicenseProxy,
 * then WebLicenseProxy. It moves to the next only when ProxyRetryEnabled is set and a WebException
 * carries a 401 or 407 status. A JSON reply either sets license.ActivationDate or adds an error
 * keyed by its message. Invalid JSON and any other exception add a general service error. Every
 * attempt rereads LicenseServiceSettings and briefly turns off
 * ServicePointManager.Expect100Continue.
 */
namespace BELDERIX.IM.CH.Licensing.Net
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Text;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// Used to validate the license over Web Service.
    /// </summary>
    public sealed class LicenseServerClient : ILicenseActivator
    {
        /// <summary>
        /// Tries to activate the given <paramref name="license"/>.
        /// </summary>
        /// <param name="license">Licence object which contains Licensee information (Company Name, Technical Email etc.)</param>
        /// <returns>LicenseActivatorResult object which contains errors.</returns>
        public LicenseActivatorResult Activate(License license)
        {
            // The list always has three entries, so the loop body runs at least once and this is
            // never null at the final return.
            LicenseActivatorResult licenseActivatorResult = null;
            int retries = 0;

            var proxyRetryFunctions = GetDefaultProxyRetryFunctions();
            while (retries < proxyRetryFunctions.Count)
            {
                licenseActivatorResult = new LicenseActivatorResult(license);

                // Expect100Continue is process-wide. It is saved here and put back in finally, so
                // this POST is sent without waiting for a 100-Continue reply while the old value
                // is kept for the rest of the process.
                bool expect100Continue = System.Net.ServicePointManager.Expect100Continue;
                System.Net.ServicePointManager.Expect100Continue = false;

                // Read inside the loop, so each retry picks up the current registry and
                // appSettings values.
                LicenseServiceSettings licenseServiceSettings = LicenseServiceSettings.Create();
                try
                {
                    HttpWebRequest webRequest = CreateHttpWebRequest(licenseServiceSettings, proxyRetryFunctions[retries]);
                    WriteToRequestStream(webRequest, Encoding.UTF8.GetBytes(BuildRequestString(license, licenseServiceSettings)));

                    string content = ReadResponse(webRequest);
                    // Both branches return, so only a thrown WebException can lead to another
                    // attempt.
                    if (IsValidJson(content))
                    {
                        var jsonSettings = new JsonSerializerSettings();
                        // Reply dates must be day-month-year separated by hyphens, with a
                        // four-digit year. Other formats make deserialization throw, which is
                        // reported as a general error below.
                        jsonSettings.DateFormatString = @"dd\-MM\-yyyy";
                        var validatedLicense = JsonConvert.DeserializeObject<LicenseServerResponse>(content, jsonSettings);
                        // SetActivationDate acts only when ActivationMessage is empty, and
                        // SetLicenseError only when it is not. A reply therefore yields either a
                        // date or an error, never both.
                        SetActivationDate(license, validatedLicense);
                        SetLicenseError(licenseActivatorResult, validatedLicense);
                        return licenseActivatorResult;
                    }
                    else
                    {
                        Trace.WriteLine(string.Format("Request result: [{0}]", content));
                        AddInvalidJsonResponseError(content, licenseActivatorResult);
                        return licenseActivatorResult;
                    }
                }
                catch (WebException webException)
                {
                    // Example with retry enabled: a 407 on attempt 0 (no proxy) moves to
                    // BasicLicenseProxy, and a 401 there moves to WebLicenseProxy. After that,
                    // retries reaches 3 and the loop ends.
                    if (licenseServiceSettings.ProxyRetryEnabled && IsProxyAuthenticationRequiredException(webException))
                    {
                        retries++;
                        continue;
                    }
                    else
                    {
                        // Any other web failure, such as the 5000 ms timeout or a 500 status, is
                        // recorded once and stops all further attempts.
                        AddUnexpectedExceptionError(webException, licenseActivatorResult);
                        break;
                    }
                }
                catch (Exception e)
                {
                    AddUnexpectedExceptionError(e, licenseActivatorResult);
                    break;
                }
                finally
                {
                    // Runs on return, continue and break alike, so the global setting is always
                    // restored.
                    System.Net.ServicePointManager.Expect100Continue = expect100Continue;
                }
            }

            return licenseActivatorResult;
        }

        /// <summary>
        /// The list index is the retry count, so order matters. The null entry leaves the request
        /// with whatever proxy it already has.
        /// </summary>
        private static List<Func<ILicenseWebProxy>> GetDefaultProxyRetryFunctions()
        {
            return new List<Func<ILicenseWebProxy>>()
            {
                () => { return null; },
                () => { return new BasicLicenseProxy(); },
                () => { return new WebLicenseProxy(); }
            };
        }

        private static bool IsProxyAuthenticationRequiredException(WebException webException)
        {
            var httpWebResponse = webException?.Response as HttpWebResponse;
            // A 401 also counts as a proxy problem. Failures with no HTTP response, such as DNS
            // errors or timeouts, return false.
            return httpWebResponse != null
                   && (httpWebResponse.StatusCode == HttpStatusCode.ProxyAuthenticationRequired
                       || httpWebResponse.StatusCode == HttpStatusCode.Unauthorized);
        }

        private static void AddInvalidJsonResponseError(string content, LicenseActivatorResult result)
        {
            LicenseError licenseError = LicenseError.CreateLicenseErrorByKey("NORLAVAN20002_GeneralServiceError");
            licenseError.ErrorData = "Service response was not valid json:" + content;
            result.AddLicenseError(licenseError);
        }

        private static void AddUnexpectedExceptionError(Exception unexpectedException, LicenseActivatorResult result)
        {
            Trace.WriteLine(unexpectedException);
            LicenseError licenseError = LicenseError.CreateLicenseErrorByKey("NORLAVAN20002_GeneralServiceError");
            licenseError.ErrorData = unexpectedException;
            result.AddLicenseError(licenseError);
        }

        /// <summary>
        /// A non-empty ActivationMessage is used directly as the error resource key, for example
        /// NORLAVAN20006_NoLicense.
        /// </summary>
        private void SetLicenseError(LicenseActivatorResult result, LicenseServerResponse validatedLicense)
        {
            // The message is used as a resource key, so an unknown key depends on how
            // LicenseError.CreateLicenseErrorByKey handles it.
            if (!string.IsNullOrEmpty(validatedLicense.ActivationMessage))
            {
                result.AddLicenseError(LicenseError.CreateLicenseErrorByKey(validatedLicense.ActivationMessage));
            }
        }

        private static void SetActivationDate(License license, LicenseServerResponse validatedLicense)
        {
            if (string.IsNullOrEmpty(validatedLicense.ActivationMessage))
            {
                // A reply with neither a message nor a date leaves license.ActivationDate
                // unchanged and adds no error.
                if (validatedLicense.ActivationDate != null)
                {
                    license.ActivationDate = validatedLicense.ActivationDate.Value;
                }
            }
        }

        private static bool IsValidJson(string content)
        {
            // An empty body is rejected before parsing. Only JsonReaderException is caught in
            // IsJson, so other exceptions reach Activate's general catch.
            return !string.IsNullOrEmpty(content) && IsJson(content);
        }

        private static bool IsJson(string content)
        {
            try
            {
                JToken token = JToken.Parse(content);
                return true;
            }
            catch (JsonReaderException jsonReaderException)
            {
                Trace.WriteLine(jsonReaderException);
                return false;
            }
        }

        private static string ReadResponse(HttpWebRequest webRequest)
        {
            string content = string.Empty;

            // GetResponse throws WebException for error status codes, and that exception is what
            // Activate inspects for 401 and 407. A null stream yields an empty string, which takes
            // the invalid-JSON path.
            using (Stream responseStream = webRequest.GetResponse().GetResponseStream())
            {
                if (responseStream != null)
                    using (StreamReader reader = new StreamReader(responseStream))
                    {
                        content = reader.ReadToEnd();
                    }
            }

            return content;
        }

        private static void WriteToRequestStream(HttpWebRequest webRequest, byte[] bytes)
        {
            using (System.IO.Stream requestStream = webRequest.GetRequestStream())
            {
                requestStream.Write(bytes, 0, bytes.Length);
            }
        }

        private static string BuildRequestString(License license, LicenseServiceSettings settings)
        {
            const string value = @"apiKey={0}&userData={1}";

            // The result looks like apiKey=<escaped key>&userData=<escaped "[{licensee
            // json},{license json}]">. Escaping keeps '&', '=' and braces in the JSON from
            // breaking the form encoding.
            return string.Format(value, Uri.EscapeDataString(settings.ApiKey), Uri.EscapeDataString(string.Format("[{0},{1}]", ToJsonLicensee(license), ToJsonLicense(license))));
        }

        private static HttpWebRequest CreateHttpWebRequest(LicenseServiceSettings settings, Func<ILicenseWebProxy> createLicenseRetryWebProxy)
        {
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(new Uri(settings.ServiceUri));

            webRequest.Accept = "application/x-www-form-urlencoded";
            webRequest.ContentType = "application/x-www-form-urlencoded";
            webRequest.Method = "POST";
            webRequest.Timeout = 5000;
            webRequest.UseDefaultCredentials = true;

            // ProxyModuleName must be a type name that Type.GetType can resolve. If it cannot,
            // CreateInstance receives null and throws, and Activate reports a general service
            // error. A type that is not an ILicenseWebProxy is silently ignored.
            if (settings.ProxyEnabled && !string.IsNullOrEmpty(settings.ProxyModuleName))
            {
                var overwriteProxyModuleName = Activator.CreateInstance(Type.GetType(settings.ProxyModuleName)) as ILicenseWebProxy;
                overwriteProxyModuleName?.Initialize(webRequest, settings);
            }

            // Applied after the module, so it can replace the module's proxy. WebLicenseProxy
            // reads webRequest.Proxy, which may be the one the module set.
            ILicenseWebProxy proxy = createLicenseRetryWebProxy.Invoke();
            if (proxy != null)
            {
                if (proxy.RequiresInitialization)
                {
                    proxy.Initialize(webRequest, settings);
                }
                else
                {
                    webRequest.Proxy = proxy as IWebProxy;
                }
            }

            return webRequest;
        }

        private static string ToJsonLicensee(License license)
        {
            return JsonConvert.SerializeObject(license.Licensee);
        }

        private static string ToJsonLicense(License license)
        {
            return JsonConvert.SerializeObject(license);
        }
    }
}
