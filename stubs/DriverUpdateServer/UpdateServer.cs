// Stand-in for the maker's driver update web site (the four update URLs of the catalog's settings):
// an HttpListener bound to 127.0.0.1 serving the files of one folder - the time stamp files
// (<date_timestamp>...</date_timestamp>), the LZSS-coded catalogs and the driver files - with their
// last write time as Last-Modified. A request for "name.lzs" that the folder lacks is answered with
// the LZSS coding of "name.xml", so the folder may hold the catalog as plain XML.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Lanterex.IO.Compression.LZSS;

namespace DriverUpdateServer
{
    public class UpdateServer
    {
        private readonly string root;
        private readonly HttpListener listener = new HttpListener();
        private Thread thread;

        /// <summary>
        /// folder: the folder served; port 0 takes a free port.
        /// </summary>
        public UpdateServer(string folder, int port)
        {
            root = Path.GetFullPath(folder);
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            listener.Prefixes.Add(BaseAddress);
        }

        public int Port { get; private set; }

        /// <summary>
        /// "http://127.0.0.1:port/"
        /// </summary>
        public string BaseAddress
        {
            get { return "http://127.0.0.1:" + Port + "/"; }
        }

        public void Start()
        {
            listener.Start();
            thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            listener.Stop();
            listener.Close();
        }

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
                try
                {
                    Answer(context);
                }
                catch (Exception e)
                {
                    Console.WriteLine("{0} {1}: {2}", context.Request.HttpMethod, context.Request.Url, e.Message);
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            string name = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/');
            string path = Path.GetFullPath(Path.Combine(root, name.Replace('/', Path.DirectorySeparatorChar)));
            byte[] body = null;
            DateTime modified = DateTime.Now;
            if (path.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.Ordinal))
            {
                string plain = Path.ChangeExtension(path, ".xml");
                if (File.Exists(path))
                {
                    body = File.ReadAllBytes(path);
                    modified = File.GetLastWriteTime(path);
                }
                else if (path.EndsWith(".lzs", StringComparison.OrdinalIgnoreCase) && File.Exists(plain))
                {
                    body = LzssUtil.Encode(File.ReadAllBytes(plain));
                    modified = File.GetLastWriteTime(plain);
                }
            }
            Console.WriteLine("{0} /{1} {2}", context.Request.HttpMethod, name, body != null ? "200" : "404");
            if (body == null)
            {
                response.StatusCode = 404;
                response.Close();
                return;
            }
            response.StatusCode = 200;
            response.ContentType = "application/octet-stream";
            response.Headers.Add(HttpResponseHeader.LastModified, modified.ToUniversalTime().ToString("R"));
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }
    }
}
