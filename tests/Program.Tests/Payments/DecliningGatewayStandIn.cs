/*
 * A minimal HTTP server on the loopback address for the payment tests. The constructor picks a
 * port, starts an HttpListener and a background thread. That thread answers every request with the
 * same reply, status and content type, and first records the request's body, path, query,
 * SOAPAction header and headers. A test passes Url to the code under test, makes its call, then
 * reads the Last properties. Dispose stops the listener, which ends the worker's loop.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Program.Tests.Payments
{
    /// <summary>
    /// A plain gateway on 127.0.0.1 for the tests: it answers every request with one fixed reply
    /// (a decline or a fault) and keeps the last request body.
    /// </summary>
    internal sealed class DecliningGatewayStandIn : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Thread worker;
        private readonly string contentType;
        private readonly string reply;
        private readonly int status;

        public string Url { get; }
        public string LastBody { get; private set; }
        public string LastPath { get; private set; }
        public string LastQuery { get; private set; }
        public string LastSoapAction { get; private set; }
        public System.Collections.Specialized.NameValueCollection LastHeaders { get; private set; }

        public DecliningGatewayStandIn(string contentType, string reply, int status = 200, int port = 0)
        {
            this.contentType = contentType;
            this.reply = reply;
            this.status = status;
            // Port 0 means "any free port": a TcpListener bound to port 0 gets a port from the
            // system. It is stopped again so that the HttpListener can take that port.
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            // HttpListener prefixes must end in a slash, and tests join paths onto this Url.
            Url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            worker = new Thread(Serve) { IsBackground = true };
            worker.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // GetContext throws once Dispose stops the listener; returning here ends the
                // worker thread.
                try { context = listener.GetContext(); }
                catch (Exception) { return; }

                // The body is read in full as UTF-8 before the reply is written; each request
                // overwrites the previous one's values.
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    LastBody = reader.ReadToEnd();
                }
                LastPath = context.Request.Url.AbsolutePath;
                LastQuery = context.Request.Url.Query;
                LastSoapAction = context.Request.Headers["SOAPAction"];
                LastHeaders = context.Request.Headers;

                byte[] data = Encoding.UTF8.GetBytes(reply);
                context.Response.StatusCode = status;
                context.Response.ContentType = contentType;
                // The length is the UTF-8 byte count, not the string length, so multi-byte
                // characters are counted correctly.
                context.Response.ContentLength64 = data.Length;
                context.Response.OutputStream.Write(data, 0, data.Length);
                // Closing the output stream completes and sends the response.
                context.Response.OutputStream.Close();
            }
        }

        public void Dispose()
        {
            // Stopping the listener makes a pending GetContext throw, which lets the worker leave
            // its loop.
            listener.Stop();
            listener.Close();
        }
    }
}
