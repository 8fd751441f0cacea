// Stand-in for the licence server of the BELDERIX-ID licensing (V4): an HTTP listener on this
// machine that refuses everything. A login (authentication/v1/authorize) is answered as wrong
// credentials (problem NORLAVAN-21014), a token refresh as an invalid refresh token (NORLAVAN-21015),
// a licence activation (register/v4/licenseactivation) as "no licence" (answer code 22014), and any
// other request with 403 Forbidden. It grants no login, token or licence.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace Belderix.Host
{
    public sealed class LicenseServerV4StandIn : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        /// <param name="uriPrefix">The server address the client is set to, e.g. "http://127.0.0.1:47017/".</param>
        public LicenseServerV4StandIn(string uriPrefix)
        {
            listener.Prefixes.Add(uriPrefix);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>The requests received: path and decoded form fields, one per request.</summary>
        public List<KeyValuePair<string, Dictionary<string, string>>> ReceivedRequests { get; } = new List<KeyValuePair<string, Dictionary<string, string>>>();

        public void Dispose() => listener.Close();

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                var form = body.Split('&').Select(p => p.Split(new[] { '=' }, 2)).Where(p => p.Length == 2)
                    .ToDictionary(p => Uri.UnescapeDataString(p[0]), p => Uri.UnescapeDataString(p[1]));
                var path = context.Request.Url.AbsolutePath.TrimEnd('/');
                lock (ReceivedRequests)
                {
                    ReceivedRequests.Add(new KeyValuePair<string, Dictionary<string, string>>(path, form));
                }

                if (path.EndsWith("/authentication/v1/authorize", StringComparison.OrdinalIgnoreCase))
                {
                    Reply(context, HttpStatusCode.Unauthorized, "application/problem+json", "{\"title\":\"NORLAVAN-21014\",\"status\":401}");
                }
                else if (path.EndsWith("/authentication/v1/refreshtoken", StringComparison.OrdinalIgnoreCase))
                {
                    Reply(context, HttpStatusCode.Unauthorized, "application/problem+json", "{\"title\":\"NORLAVAN-21015\",\"status\":401}");
                }
                else if (path.EndsWith("/register/v4/licenseactivation", StringComparison.OrdinalIgnoreCase))
                {
                    Reply(context, HttpStatusCode.OK, "application/json", "{\"ResponseInfo\":{\"ErrorCode\":22014,\"ErrorMessage\":\"No licence\"}}");
                }
                else
                {
                    Reply(context, HttpStatusCode.Forbidden, null, null);
                }
            }
        }

        private static void Reply(HttpListenerContext context, HttpStatusCode statusCode, string contentType, string content)
        {
            var reply = Encoding.UTF8.GetBytes(content ?? string.Empty);
            context.Response.StatusCode = (int)statusCode;
            if (contentType != null)
            {
                context.Response.ContentType = contentType;
            }
            context.Response.ContentLength64 = reply.Length;
            context.Response.OutputStream.Write(reply, 0, reply.Length);
            context.Response.Close();
        }
    }
}
