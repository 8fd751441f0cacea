// Stand-in for the licence activation service: an HTTP listener on this machine (127.0.0.1) that
// refuses every activation. It reads the form the client posts (apiKey, userData) and answers in
// the service's JSON shape: without both fields the input is not valid, otherwise the customer is
// unknown to it. It grants no licence and sends no activation date.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Belderix.Host
{
    public sealed class LicenseServerStandIn : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public LicenseServerStandIn()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add($"http://127.0.0.1:{Port}/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port { get; }

        /// <summary>The activation address, for the client's service-address setting.</summary>
        public string ActivationUri => $"http://127.0.0.1:{Port}/register/v1/activate.php";

        /// <summary>The decoded forms received, one per request.</summary>
        public List<Dictionary<string, string>> ReceivedForms { get; } = new List<Dictionary<string, string>>();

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
                    .ToDictionary(p => Uri.UnescapeDataString(p[0]), p => Uri.UnescapeDataString(p[1].Replace('+', ' ')));
                lock (ReceivedForms)
                {
                    ReceivedForms.Add(form);
                }
                var refusal = form.ContainsKey("apiKey") && form.ContainsKey("userData") ? "NORLAVAN20005_InvalidCustomer" : "NORLAVAN20004_InputDataNotFoundOrNotValid";
                var reply = Encoding.UTF8.GetBytes("{\"ActivationMessage\":\"" + refusal + "\"}");
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = reply.Length;
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }
    }
}
