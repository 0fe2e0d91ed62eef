// Stand-in for the robot controller: its web server on the service port. It answers the version page
// (GET /PalPlusWebservice?version, whose second line is "Version:" and the protocol version) itself and hands
// every other request to the WCF services behind it on a loopback port of their own (Mono's WCF can't share a
// path with a page of ours).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using NLog;
using Telbezo.Palplus.PalPlusApi;

namespace PalPlusController
{
    internal class HttpFrontEnd : IDisposable
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private readonly HttpListener listener = new HttpListener();
        private readonly Uri backEnd;
        private readonly ICollection<string> paths;

        /// <summary>Serves the version page and hands requests for the given service paths to the back end.</summary>
        public HttpFrontEnd(Uri frontEnd, Uri backEnd, ICollection<string> paths)
        {
            this.backEnd = backEnd;
            this.paths = paths;
            listener.Prefixes.Add(frontEnd.ToString());
            listener.Start();
            ServicePointManager.FindServicePoint(backEnd).ConnectionLimit = 64;
            new Thread(Accept) { IsBackground = true, Name = "HttpFrontEnd" }.Start();
        }

        private void Accept()
        {
            try
            {
                while (listener.IsListening)
                {
                    var context = listener.GetContext();
                    ThreadPool.QueueUserWorkItem(_ => Answer(context));
                }
            }
            catch (HttpListenerException) { }
            catch (ObjectDisposedException) { }
        }

        private void Answer(HttpListenerContext context)
        {
            try
            {
                if (context.Request.HttpMethod == "GET" && context.Request.Url.Query == "?version")
                {
                    Write(context.Response, "text/plain", System.Text.Encoding.UTF8.GetBytes(string.Format(
                        "PAL3 machine web service{0}Version:{1}{0}", "\r\n", ProtocolVersions.PalPlusMachineWebserviceStub_Version)));
                    return;
                }
                // Mono's WCF leaves a request for a path it does not serve unanswered.
                if (!paths.Contains(context.Request.Url.AbsolutePath.Trim('/')))
                {
                    context.Response.StatusCode = 404;
                    Write(context.Response, "text/plain", new byte[0]);
                    return;
                }
                var request = (HttpWebRequest)WebRequest.Create(new Uri(backEnd, context.Request.Url.PathAndQuery));
                request.Method = context.Request.HttpMethod;
                request.Proxy = null;
                request.KeepAlive = false;
                request.Timeout = Timeout.Infinite;
                request.ReadWriteTimeout = Timeout.Infinite;
                request.ContentType = context.Request.ContentType;
                if (context.Request.Headers["SOAPAction"] != null)
                    request.Headers["SOAPAction"] = context.Request.Headers["SOAPAction"];
                if (context.Request.HasEntityBody)
                    using (var body = request.GetRequestStream())
                        context.Request.InputStream.CopyTo(body);
                HttpWebResponse response;
                try { response = (HttpWebResponse)request.GetResponse(); }
                catch (WebException e) when (e.Response != null) { response = (HttpWebResponse)e.Response; }
                using (response)
                using (var content = new MemoryStream())
                {
                    response.GetResponseStream().CopyTo(content);
                    context.Response.StatusCode = (int)response.StatusCode;
                    Write(context.Response, response.ContentType, content.ToArray());
                }
            }
            catch (Exception e)
            {
                logger.Error("Request {0} failed: {1}", context.Request.Url, e.Message);
                try { context.Response.StatusCode = 502; context.Response.Close(); } catch (Exception) { }
            }
        }

        private static void Write(HttpListenerResponse response, string contentType, byte[] content)
        {
            // Mono's HttpListener may close a kept-alive connection that Mono's client then waits on for good (so
            // neither hop keeps one).
            response.KeepAlive = false;
            response.ContentType = contentType;
            response.ContentLength64 = content.Length;
            response.OutputStream.Write(content, 0, content.Length);
            response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
