/*
 * Serves pages to the form on its own background thread and runs each handler on the thread pool.
 * The constructor fixes Url and starts listening. File installs handlers that honour a byte range.
 * Dispose closes the listener, which also ends the accept loop.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace BUSDOWN.Tests
{
    // A web server on 127.0.0.1, started by the test itself, that answers each path with
    // the page put in Pages (404 for any other) and records every request it got.
    class Server : IDisposable
    {
        public readonly string Url;
        /// <summary>
        /// Keyed by the absolute path only, so query strings such as ?2 reach the same page.
        /// </summary>
        public readonly Dictionary<string, Action<HttpListenerContext>> Pages = new Dictionary<string, Action<HttpListenerContext>>();
        /// <summary>
        /// Filled under a lock before the page runs, so a page sees its own request already
        /// counted.
        /// </summary>
        public readonly List<HttpListenerRequest> Requests = new List<HttpListenerRequest>();
        private readonly HttpListener listener = new HttpListener();

        public Server()
        {
            // Port 0 makes the OS pick an unused loopback port. The probe is then stopped so that
            // HttpListener can take that port in its prefix.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        // Serves data, from the offset of a "Range: bytes=N-" request on, under an attachment name if given.
        public void File(string path, byte[] data, string attachment = null)
        {
            Pages[path] = c =>
            {
                var range = c.Request.Headers["Range"];
                // Substring(6) drops "bytes=" and TrimEnd removes the dash. With 10 bytes,
                // "bytes=5-" gives from 5, a 206 with Content-Range "bytes 5-9/10" and 5 bytes of
                // body.
                var from = range == null ? 0 : int.Parse(range.Substring(6).TrimEnd('-'));
                if (range != null)
                {
                    c.Response.StatusCode = 206;
                    c.Response.AddHeader("Content-Range", "bytes " + from + "-" + (data.Length - 1) + "/" + data.Length);
                }
                if (attachment != null) c.Response.AddHeader("Content-Disposition", "attachment; filename=" + attachment);
                c.Response.ContentLength64 = data.Length - from;
                c.Response.OutputStream.Write(data, from, data.Length - from);
            };
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext c;
                // GetContext throws once Dispose has closed the listener, which ends the loop.
                try { c = listener.GetContext(); }
                catch (Exception) { return; }
                lock (Requests) Requests.Add(c.Request);
                // Each request runs on the pool, so a slow page such as slow.bin does not hold up
                // the others.
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    // If a page fails, for example while writing to a client that has gone away,
                    // the connection is aborted instead of closed.
                    try
                    {
                        if (Pages.TryGetValue(c.Request.Url.AbsolutePath, out var page)) page(c);
                        else c.Response.StatusCode = 404;
                        c.Response.Close();
                    }
                    catch (Exception) { c.Response.Abort(); }
                });
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
