/*
 * Activates a license online. It POSTs the licensee and license as form data to the configured
 * license service and applies the JSON reply to the license. Activate tries up to three proxy
 * strategies in order, but it moves to the next one only when proxy retry is enabled and the
 * server answers 407 or 401. Any other failure records an error message on the result and stops.
 * Each attempt turns off the process-wide ServicePointManager.Expect100Continue and restores it
 * afterwards. A usable reply sets the license's expiration, key and state and adds the server's
 * message to the result.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using BELDERIX.API.Licensing.Enums;
using Newtonsoft.Json;

namespace BELDERIX.API.Licensing.Net
{
    public sealed class LicenseServerClient : ILicenseActivator
    {
        /// <summary>
        /// A fresh result is made for each attempt. If every proxy strategy gets a 407 or 401, the
        /// last attempt's result is returned and this method adds no message to it.
        /// </summary>
        public LicenseActivatorResult Activate(License license)
        {
            LicenseActivatorResult result = null;
            // An empty token is turned into null before the licensee is serialized into the
            // request.
            if (string.IsNullOrEmpty(license.Licensee.EmailVerificationToken))
                license.Licensee.EmailVerificationToken = null;

            int proxyIndex = 0;
            var proxyFuncs = GetDefaultProxyRetryFunctions();

            while (proxyIndex < proxyFuncs.Count)
            {
                // Created inside the loop, so messages from a failed proxy attempt don't carry
                // over into the next one.
                result = new LicenseActivatorResult(license);
                // The setting is global to the process, so it is saved here and restored in
                // finally. Turning it off stops the POST from waiting for a 100-Continue reply.
                var ssl = ServicePointManager.Expect100Continue;
                ServicePointManager.Expect100Continue = false;
                var settings = LicenseServiceSettings.Create();

                try
                {
                    var webRequest = CreateHttpWebRequest(settings, proxyFuncs[proxyIndex]);
                    WriteToRequestStream(webRequest, Encoding.UTF8.GetBytes(BuildRequestString(license, settings)));
                    var content = ReadResponse(webRequest);

                    // An empty or non-JSON reply ends activation at once, without trying further
                    // proxies. LicenseActivationSuccess is not set in that case.
                    if (!IsValidJson(content))
                    {
                        Trace.WriteLine($"Request result: [{content}]");
                        AddInvalidJsonResponseError(content,result);
                        return result;
                    }
                    var jsonSettings = new JsonSerializerSettings();
                    // Server dates are parsed with the same dash-separated day-month-year pattern
                    // as the .lic file.
                    jsonSettings.DateFormatString = "dd\\-MM\\-yyyy";
                    var serverResponse = JsonConvert.DeserializeObject<LicenseServerResponse>(content,jsonSettings);

                    SetExpirationDate(license, serverResponse);
                    SetKey(license, serverResponse);
                    // SetLicenseState may leave State unchanged, for example on a service error
                    // reply or on a valid reply without an expiration date.
                    SetLicenseState(license, serverResponse);
                    SetLicenseMessage(result,serverResponse);
                    // Success here means the service returned parseable JSON, not that the license
                    // is valid; license.State carries that outcome.
                    result.LicenseActivationSuccess = true;


                    return result;
                }
                catch (WebException ex)
                {
                    // Only a 407 or 401 response moves on to the next proxy strategy, and only
                    // when the settings allow retry. Once proxyIndex reaches 3, the loop ends.
                    if(settings.ProxyRetryEnabled && IsProxyAuthenticationRequiredException(ex))
                        proxyIndex++;
                    else
                    {
                        AddUnexpectedWebExceptionError(ex,result);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    AddUnexpectedExceptionError(ex,result);
                    break;
                }
                finally
                {
                    ServicePointManager.Expect100Continue = ssl;
                }
            }

            return result;
        }

        /// <summary>
        /// Index 0 adds no retry proxy, index 1 uses a BasicLicenseProxy and index 2 a
        /// WebLicenseProxy. Activate walks through them in this order.
        /// </summary>
        private static List<Func<ILicenseWebProxy>> GetDefaultProxyRetryFunctions()
        {
            return new List<Func<ILicenseWebProxy>>
            {
                () => { return null; },
                () => { return new BasicLicenseProxy(); },
                () => { return new WebLicenseProxy(); }
            };
        }

        private static bool IsProxyAuthenticationRequiredException(WebException webException)
        {
            // A WebException without an HTTP response, such as a timeout, gives false and is
            // reported as an unexpected web error.
            var webResponse = webException?.Response as HttpWebResponse;
            return webResponse != null && ( webResponse.StatusCode == HttpStatusCode.ProxyAuthenticationRequired || webResponse.StatusCode == HttpStatusCode.Unauthorized) ;
        }

        private static void AddInvalidJsonResponseError(string content,  LicenseActivatorResult result)
        {
            var msg = new LicenseMessage(LicenseMessages.NORLAVAN20002_GeneralServiceError, LicenseMessageTyp.Error, null);
            // The raw reply text is attached to the message for diagnosis.
            msg.ErrorData = "Service response was not valid json:"+ content;
            result.AddLicenseMessage(msg);
        }

        private static void AddUnexpectedExceptionError(Exception unexpectedException, LicenseActivatorResult result)
        {
            Trace.WriteLine(unexpectedException);
            var unexpectedExceptionMessage = new LicenseMessage(LicenseMessages.NORLAVAN20002_GeneralServiceError, LicenseMessageTyp.Error, null);
            // The exception object itself is stored as the error data.
            unexpectedExceptionMessage.ErrorData = unexpectedException;
            result.AddLicenseMessage(unexpectedExceptionMessage);
        }

        private static void AddUnexpectedWebExceptionError(Exception unexpectedException, LicenseActivatorResult result)
        {
            Trace.WriteLine(unexpectedException);
            var unexpectedExceptionMessage = new LicenseMessage(LicenseMessages.NORLAVAN90004_GeneralServiceWebError, LicenseMessageTyp.Error, null);
            unexpectedExceptionMessage.ErrorData = unexpectedException;
            result.AddLicenseMessage(unexpectedExceptionMessage);
        }

        /// <summary>
        /// The server's ActivationMessage becomes an Info message when LicenseIsValid is true, and
        /// an Error message otherwise.
        /// </summary>
        private void SetLicenseMessage(LicenseActivatorResult result, LicenseServerResponse licenseServerResponse)
        {
            if (!licenseServerResponse.LicenseIsValid())
            {
                result.AddLicenseMessage(new LicenseMessage(licenseServerResponse.ActivationMessage, LicenseMessageTyp.Error));
                return;
            }
            result.AddLicenseMessage(new LicenseMessage(licenseServerResponse.ActivationMessage, LicenseMessageTyp.Info));
        }

        private static void SetExpirationDate(License license, LicenseServerResponse licenseServerResponse)
        {
            if (licenseServerResponse.ExpirationDate.HasValue)
            {
                license.ExpirationDate = licenseServerResponse.ExpirationDate.Value;
            }
        }

        /// <summary>
        /// The key is overwritten even when Signature is absent, so a reply without a signature
        /// leaves the license with a null key.
        /// </summary>
        private static void SetKey(License license, LicenseServerResponse licenseServerResponse)
        {
            license.Key = licenseServerResponse.Signature;
        }

        /// <summary>
        /// Valid sets Valid only when an expiration date came back. Replies with a general service
        /// error or an invalid API key match none of the branches, so State is left as it was.
        /// </summary>
        private static void SetLicenseState(License license, LicenseServerResponse licenseServerResponse)
        {
            if (licenseServerResponse.LicenseIsValid())
            {
                if (licenseServerResponse.ExpirationDate.HasValue)
                {
                    license.State = LicenseState.Valid;
                }
            }
            else if (licenseServerResponse.LicenseIsExpired())
            {
                license.State = LicenseState.Expired;
            }
            else if (licenseServerResponse.LicenseIsInValid())
            {
                license.State = LicenseState.Invalid;
            }
        }

        /// <summary>
        /// Null or empty text is rejected before parsing. JToken.Parse also accepts a bare value
        /// such as 42, which counts as JSON here.
        /// </summary>
        private static bool IsValidJson(string content)
        {
            return !string.IsNullOrEmpty(content) && IsJson(content);
        }

        /// <summary>
        /// Only JsonReaderException is caught here; other exceptions go on to Activate's general
        /// catch.
        /// </summary>
        private static bool IsJson(string content)
        {
            try
            {
                Newtonsoft.Json.Linq.JToken.Parse(content);
                return true;
            }
            catch (JsonReaderException ex)
            {
                Trace.WriteLine(ex);
                return false;
            }
        }
        /// <summary>
        /// Reads the whole body as text, and a null stream gives an empty string. GetResponse
        /// throws a WebException for error status codes, which Activate handles.
        /// </summary>
        private static string ReadResponse(HttpWebRequest webRequest)
        {
            var result = string.Empty;
            using (var responseStream = webRequest.GetResponse().GetResponseStream())
            {
                if (responseStream != null)
                {
                    using (var reader = new StreamReader(responseStream))
                    {
                        result = reader.ReadToEnd();
                    }
                }
            }

            return result;
        }
        private static void WriteToRequestStream(HttpWebRequest webRequest, byte[] bytes)
        {
            using (var stream = webRequest.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// Form body: apiKey=escaped key&amp;userData=escaped JSON array holding the serialized
        /// licensee first and then the serialized license.
        /// </summary>
        private static string BuildRequestString(License license, LicenseServiceSettings settings)
        {
            return $"apiKey={Uri.EscapeDataString(settings.ApiKey)}&userData={Uri.EscapeDataString($"[{ToJsonLicensee(license)},{ToJsonLicense(license)}]")}";
        }


        /// <summary>
        /// Builds a POST request with a 5000 ms (5 second) timeout that sends the default
        /// credentials. The retry proxy for this attempt either initializes the request itself or
        /// is assigned directly as request.Proxy.
        /// </summary>
        private static HttpWebRequest CreateHttpWebRequest(LicenseServiceSettings settings, Func<ILicenseWebProxy> createLicenseRetryWebProxy)
        {
            var request = (HttpWebRequest)WebRequest.Create(new Uri(settings.ServiceUri));
            request.Accept = @"application/x-www-form-urlencoded";
            request.ContentType = @"application/x-www-form-urlencoded";
            request.Method = @"POST";
            request.Timeout = 5000;
            request.UseDefaultCredentials = true;
            

            if (settings.ProxyEnabled)
            {
                if (!string.IsNullOrEmpty(settings.ProxyModuleName))
                {
                    // If the configured name can't be resolved, Type.GetType returns null,
                    // CreateInstance throws, and Activate reports an unexpected error. A created
                    // type that isn't an ILicenseWebProxy is skipped.
                    var proxy = Activator.CreateInstance(Type.GetType(settings.ProxyModuleName)) as ILicenseWebProxy;
                    proxy?.Initialize(request, settings);
                }
            }

            var customProxy = createLicenseRetryWebProxy.Invoke();

            if (customProxy != null)
            {
                if (customProxy.RequiresInitialization)
                {
                    customProxy.Initialize(request, settings);
                }
                else
                {
                    // A retry proxy that needs no initialization must itself be an IWebProxy;
                    // otherwise this cast throws.
                    request.Proxy = (IWebProxy)customProxy;
                }
            }
            
            return request;
        }
        private static string ToJsonLicensee(License license)
        {
   
            return JsonConvert.SerializeObject(license.Licensee);
        }

        private static string ToJsonLicense(License license)
        {
            return  JsonConvert.SerializeObject(license);
        }
    }
}
