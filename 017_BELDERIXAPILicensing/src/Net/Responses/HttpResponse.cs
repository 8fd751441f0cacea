/*
 * Wraps the outcome of an HTTP call in one read-only object, built from a received
 * HttpWebResponse, from an exception, or from nothing. For a WebException it tries to recover the
 * status, content type, length and body from the attached response, and it swallows any failure so
 * the object still carries the exception. Callers then check IsOk or IsNetworkError. They read the
 * body as a typed JSON object through GetContent, or as problem details through GetProblemData.
 * Each of these returns null instead of throwing when the media type does not match, the body is
 * empty or parsing fails.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace BELDERIX.API.Licensing.Net.Responses
{
    public class HttpResponse
    {
        private readonly HttpStatusCode? _statusCode;

        public HttpStatusCode? StatusCode => _statusCode;
        public string Content { get; }
        public string ContentType { get; }
        public long ContentLength { get; }

        public Exception Exception { get; }

        /// <summary>
        /// Represents a call with no outcome: there is no status, the strings are empty and there
        /// is no exception, so IsOk and IsNetworkError both return false.
        /// </summary>
        public HttpResponse()
        {
            _statusCode = null;
            Content = string.Empty;
            ContentType = string.Empty;
            ContentLength = 0;
            Exception = null;
        }

        public HttpResponse(HttpWebResponse httpWebResponse)
        {
            _statusCode = httpWebResponse.StatusCode;
            // ContentLength is copied straight from the response and can be -1 when the server
            // sent no length.
            Content = ReadResponse(httpWebResponse);
            ContentType = httpWebResponse.ContentType;
            ContentLength = httpWebResponse.ContentLength;
            Exception = null;
        }

        public HttpResponse(Exception exception)
        {
            _statusCode = null;
            Content = string.Empty;
            ContentType = string.Empty;
            ContentLength = 0;
            Exception = exception;

            // Because this checks the exact type, an exception of a class derived from
            // WebException keeps only the exception and empty fields.
            if (exception.GetType() == typeof(WebException))
            {
                try
                {
                    var webExc = (WebException)exception;
                    var httpResponse = webExc?.Response as HttpWebResponse;

                    _statusCode = httpResponse?.StatusCode ?? null;

                    // When the WebException carries no HTTP response, ContentType becomes null
                    // here. The next dereference then throws into the empty catch, so Content
                    // stays empty and whatever was assigned before the failure is kept.
                    ContentType = httpResponse?.ContentType;
                    ContentLength = httpResponse?.ContentLength ?? 0;

                    using (var sr = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        Content = sr.ReadToEnd();
                    }
                }
                catch { }
               
            }
        }

        #region Public methods

        /// <summary>
        /// Parses HttpResponse string response and deserialize data into T object
        /// </summary>
        public T GetContent<T>() where T : class
        {
            // The media type must equal "application/json"; parameters such as a charset are
            // ignored.
            if
            (
                ContentType is null ||
                !ContentType.Split(';')[0].Trim().Equals("application/json", StringComparison.CurrentCultureIgnoreCase) ||
                string.IsNullOrEmpty(Content)
            )
            {
                return default;
            }

            try
            {
                // Null JSON values leave the target's defaults in place, and unknown properties
                // are skipped rather than failing the parse.
                var jsonSettings = new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    MissingMemberHandling = MissingMemberHandling.Ignore
                };

                var response = JsonConvert.DeserializeObject<T>(Content, jsonSettings);
                return response;
            }
            catch
            {
                return default(T);
            }
        }

        public ProblemData GetProblemData()
        {
            if
            (
                ContentType is null ||
                !ContentType.Split(';')[0].Trim().Equals("application/problem+json", StringComparison.CurrentCultureIgnoreCase) ||
                string.IsNullOrEmpty(Content)
            )
            {
                return null;
            }

            try
            {
                // This uses default serializer settings, and any parse error yields null.
                var problemResponse = JsonConvert.DeserializeObject<ProblemData>(Content);
                return problemResponse;
            }
            catch
            {
                return null;
            }
        }

        public bool IsNetworkError()
        {
            var networkErrors = new List<WebExceptionStatus>
            {
                WebExceptionStatus.ProxyNameResolutionFailure,
                WebExceptionStatus.NameResolutionFailure,
                WebExceptionStatus.ConnectFailure,
                WebExceptionStatus.RequestProhibitedByProxy
            };

            if (Exception is null)
            {
                return false;
            }

            // A 407 from a proxy counts as a network error even though a status was received.
            if (StatusCode.HasValue && StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
            {
                return true;
            }

            // For example, a DNS lookup failure raises a WebException with NameResolutionFailure
            // and returns true, while a 500 reply arrives as ProtocolError and returns false.
            if (Exception is WebException webException && networkErrors.Any(err => err == webException.Status))
            {
                return true;
            }

            return false;
        }

        public bool IsOk()
        {
            if (StatusCode is null)
            {
                return false;
            }

            // Only 200 counts, so 201 or 204 return false.
            return StatusCode == HttpStatusCode.OK;
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Reads response from HttpWebResponse object
        /// </summary>
        /// <param name="webResponse">HttpWebResponse object to read</param>
        /// <returns>Returns the content from HttpWebResponse object</returns>
        private static string ReadResponse(HttpWebResponse webResponse)
        {
            var result = string.Empty;

            // A null stream leaves the result empty. The stream and reader are disposed here, but
            // the HttpWebResponse itself is not.
            using (Stream stream = webResponse.GetResponseStream())
            {
                if (!(stream is null))
                {
                    using (var objReader = new StreamReader(stream))
                    {
                        result = objReader.ReadToEnd();
                    }
                }
            }

            return result;
        }

        #endregion

    }
}
