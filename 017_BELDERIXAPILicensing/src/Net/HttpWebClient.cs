/*
 * Sends POST and GET requests to the licensing server and returns the reply as an HttpResponse
 * instead of throwing. Each public call reads the proxy settings once and uses them for two
 * attempts. The first attempt goes to the primary authority. A second attempt goes to the fallback
 * authority when one is configured and the first result is null or a network error. Within one
 * attempt, SendRequest works through a fixed list of proxy strategies. It moves to the next
 * strategy only when proxy retry is enabled and the server answers with a proxy-style
 * authentication challenge. The process-wide Expect100Continue flag is switched off around each
 * try and then restored.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using BELDERIX.API.Licensing.Net.Proxy;
using BELDERIX.API.Licensing.Net.Proxy.Models;
using BELDERIX.API.Licensing.Net.Proxy.Storage;
using BELDERIX.API.Licensing.Net.Requests;
using BELDERIX.API.Licensing.Net.Responses;
using BELDERIX.API.Licensing.Properties;

namespace BELDERIX.API.Licensing.Net
{
    public sealed class HttpWebClient
    {
        /// <summary>
        /// Copied from the settings singleton in the constructor, so every call on this instance
        /// uses the same pair of authorities.
        /// </summary>
        private string UriAuthority;
        private string UriAuthorityFallback;

        public HttpWebClient()
        {
            UriAuthority = SettingsFromConfig.Instance.UriAuthority;
            UriAuthorityFallback = BELDERIX.API.Licensing.Properties.SettingsFromConfig.Instance.UriAuthorityFallback;
        }

        /// <summary>
        /// Sends a POST request to the server, using the fallback server on a network error.
        /// </summary>
        /// <param name="uriPath">The request URI.</param>
        /// <param name="postRequest">The request whose headers and attributes are sent by POST.</param>
        /// <returns>The server response.</returns>
        public HttpResponse SendPostRequest(string uriPath, RequestBase postRequest)
        {
            var proxySettings = ProxySettingsStorageSingleton.GetInstance().ReadProxySettings();
            var result = SendRequest(UriAuthority, uriPath, postRequest.GetHeaders(),
                postRequest.GetAttributesUriString(), proxySettings, CreateHttpPostRequest);

            // A primary result that IsNetworkError reports as false, such as an ordinary error
            // status, is returned as is without trying the fallback.
            if (string.IsNullOrEmpty(UriAuthorityFallback) || (result != null && !result.IsNetworkError()))
                return result;
            return SendRequest(UriAuthorityFallback, uriPath, postRequest.GetHeaders(),
                postRequest.GetAttributesUriString(), proxySettings, CreateHttpPostRequest);
        }
        
        /// <summary>
        /// Sends a GET request to the server, using the fallback server on a network error.
        /// </summary>
        /// <param name="uriPath">The request URI.</param>
        /// <param name="getMessage">The request whose headers are sent by GET.</param>
        /// <returns>The server response.</returns>
        public HttpResponse SendGetRequest(string uriPath, RequestBase getMessage)
        {
            var proxySettings = ProxySettingsStorageSingleton.GetInstance().ReadProxySettings();
            var result = SendRequest(UriAuthority, uriPath, getMessage.GetHeaders(), null, proxySettings, CreateHttpGetRequest);

            if (string.IsNullOrEmpty(UriAuthorityFallback) || (result != null && !result.IsNetworkError()))
                return result;
            return SendRequest(UriAuthorityFallback, uriPath, getMessage.GetHeaders(), null, proxySettings, CreateHttpGetRequest);
        }


        /// <summary>
        /// After all three proxy strategies fail with proxy challenges, the loop ends and returns
        /// the wrapped exception from the last attempt.
        /// </summary>
        private HttpResponse SendRequest(string uriAuthority, string uriPath, Dictionary<string, string> headers,
            string? body, ProxySettings settings, Func<ProxySettings, string, string, Func<ILicenseWebProxy?>, HttpWebRequest>createHttpWebRequest) {
            
            HttpResponse? result = null;
            // Index into the proxy strategy list; it only advances on a retryable proxy challenge.
            var retryStatus = 0;

            var tryWithWebProxyList = GetDefaultProxyRetryFunctions();
            while (retryStatus < tryWithWebProxyList.Count)
            {
                // Expect100Continue is global to the process, so the old value is saved here and
                // restored in finally. Turning it off sends the body without first waiting for a
                // 100 Continue reply.
                var currentExpect100Continue = ServicePointManager.Expect100Continue;
                ServicePointManager.Expect100Continue = false;

                try
                {
                    var request = createHttpWebRequest(settings, uriAuthority, uriPath, tryWithWebProxyList[retryStatus]);
                    WriteHeadersToRequest(request, headers);

                    if (!string.IsNullOrEmpty(body))
                    {
                        WriteToRequestStream(request, Encoding.UTF8.GetBytes(body));
                    }

                    // The finally block still runs on this return, so the flag is restored on
                    // success too.
                    return new HttpResponse((HttpWebResponse)request.GetResponse());
                }
                catch (WebException e)
                {
                    result = new HttpResponse(e);
                    // For example, a 407 with no extra proxy moves on to BasicLicenseProxy. A
                    // second 407 moves on to WebLicenseProxy. A third 407 ends the loop.
                    if (settings.ProxyRetryEnabled && IsProxyAuthenticationRequiredException(e, result))
                    {
                        retryStatus++;
                        continue;
                    }

                    // Other web failures, such as timeouts or other status codes, end the loop at
                    // once and come back wrapped rather than thrown.
                    Trace.WriteLine(e);
                    return result;
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e);
                    // If an earlier attempt stored a WebException response, that response is
                    // returned instead of one built from this exception.
                    return result ?? new HttpResponse(e);
                }
                finally
                {
                    ServicePointManager.Expect100Continue = currentExpect100Continue;
                }
            }

            return result;
        }

        /// <summary>
        /// A new list is built on each call. The null entry means the first try adds no retry
        /// proxy.
        /// </summary>
        private static List<Func<ILicenseWebProxy?>> GetDefaultProxyRetryFunctions() => new List<Func<ILicenseWebProxy?>> {
            () => null, () => new BasicLicenseProxy(), () => new WebLicenseProxy()
        };

        /// <summary>
        /// A 407 or 401 counts as a proxy challenge only when the problem data title does not start
        /// with "NORLAVAN-", because such titles come from the licensing server's own authentication and
        /// retrying through another proxy would not help.
        /// </summary>
        private static bool IsProxyAuthenticationRequiredException(WebException? webException, HttpResponse? httpResponse)
        {
            // A WebException without an HTTP response, such as a connection failure, never counts
            // as a proxy challenge.
            var isProxyAuthenticationRequired = webException?.Response is HttpWebResponse webResponse &&
                                                (webResponse.StatusCode == HttpStatusCode.ProxyAuthenticationRequired ||
                                                 webResponse.StatusCode == HttpStatusCode.Unauthorized);
            var isBelderixAuthenticationRequired=
                httpResponse.GetProblemData()?.Title?.StartsWith("NORLAVAN-", StringComparison.CurrentCultureIgnoreCase) ?? false;

            return isProxyAuthenticationRequired && !isBelderixAuthenticationRequired;
        }

        private static void WriteHeadersToRequest(HttpWebRequest webRequest, Dictionary<string, string> headers)
        {
            foreach (KeyValuePair<string, string> kvp in headers)
            {
                webRequest.Headers.Add(kvp.Key, kvp.Value);
            }
        }

        private static void WriteToRequestStream(HttpWebRequest webRequest, byte[] bytes)
        {
            // Disposing the stream completes the body before GetResponse is called.
            using (Stream stream = webRequest.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        private static HttpWebRequest CreateHttpPostRequest(ProxySettings settings, string uriAuthority, string uriPath,
            Func<ILicenseWebProxy?> createLicenseRetryWebProxy) =>
            CreateHttpRequest(settings, uriAuthority, uriPath, createLicenseRetryWebProxy, "POST");

        private static HttpWebRequest CreateHttpGetRequest(ProxySettings settings, string uriAuthority, string uriPath,
            Func<ILicenseWebProxy?> createLicenseRetryWebProxy) => 
            CreateHttpRequest(settings, uriAuthority, uriPath, createLicenseRetryWebProxy, "GET");

        private static HttpWebRequest CreateHttpRequest(ProxySettings settings, string uriAuthority, string uriPath,
            Func<ILicenseWebProxy?> createLicenseRetryWebProxy, string method)
        {
            var webRequest = (HttpWebRequest)WebRequest.Create(new Uri(new Uri(uriAuthority), uriPath));
            webRequest.Accept = "application/x-www-form-urlencoded";
            webRequest.ContentType = "application/x-www-form-urlencoded";
            webRequest.Method = method;
            // Five seconds in milliseconds.
            webRequest.Timeout = 5000;
            webRequest.UseDefaultCredentials = true;

            // The configured proxy module is created by type name through reflection. An instance
            // that does not implement ILicenseWebProxy is ignored because of the as cast.
            if (settings.ProxyEnabled && !string.IsNullOrEmpty(settings.ProxyModuleName))
            {
                (Activator.CreateInstance(Type.GetType(settings.ProxyModuleName)) as ILicenseWebProxy)
                    ?.Initialize(webRequest, settings);
            }
            
            // The retry proxy is applied after the configured module.
            var webProxy = createLicenseRetryWebProxy();
            
            if (webProxy != null)
            {
                // A proxy that needs initialization configures the request itself; otherwise it is
                // assigned directly as the request's proxy.
                if (webProxy.RequiresInitialization)
                    webProxy.Initialize(webRequest, settings);
                else
                    webRequest.Proxy = webProxy;
            }

            return webRequest;
        }
    }
}
