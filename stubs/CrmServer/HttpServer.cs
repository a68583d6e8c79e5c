// Stand-in for the CRM server, HTTP side: an HttpListener on loopback that hands each request to
// the ASP.NET runtime of this application domain, which serves PosWebService.asmx.
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace CrmServer
{
    public static class HttpServer
    {
        public static void Start(int port)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    ThreadPool.QueueUserWorkItem(_ => Serve(context, port));
                }
            }) { IsBackground = true }.Start();
        }

        static void Serve(HttpListenerContext context, int port)
        {
            try
            {
                MemoryStream body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                WorkerRequest request = new WorkerRequest(context.Request, body.ToArray(), port);
                HttpRuntime.ProcessRequest(request);
                request.Done.WaitOne();
                using (HttpListenerResponse response = context.Response)
                {
                    response.StatusCode = request.Status;
                    response.ContentType = request.ContentType;
                    byte[] data = request.Output.ToArray();
                    response.OutputStream.Write(data, 0, data.Length);
                }
            }
            catch (Exception)
            {
                // A caller that drops its connection loses only its own reply; the server goes on.
            }
        }

        /// <summary>
        /// Gives ASP.NET the verb, body, Content-Type and SOAPAction of the request and the real
        /// port (the WSDL's address is built from it), and collects status, type and body.
        /// </summary>
        class WorkerRequest : SimpleWorkerRequest
        {
            private readonly HttpListenerRequest request;
            private readonly byte[] body;
            private readonly int port;
            public readonly ManualResetEvent Done = new ManualResetEvent(false);
            public readonly MemoryStream Output = new MemoryStream();
            public int Status = 200;
            public string ContentType;

            public WorkerRequest(HttpListenerRequest request, byte[] body, int port)
                : base(request.Url.AbsolutePath.TrimStart('/'), request.Url.Query.TrimStart('?'), TextWriter.Null)
            {
                this.request = request;
                this.body = body;
                this.port = port;
            }

            public override string GetHttpVerbName() => request.HttpMethod;

            public override string GetKnownRequestHeader(int index)
            {
                switch (index)
                {
                    case HeaderContentType: return request.ContentType;
                    case HeaderContentLength: return body.Length.ToString();
                    case HeaderHost: return "127.0.0.1:" + port;
                    default: return base.GetKnownRequestHeader(index);
                }
            }

            public override string GetUnknownRequestHeader(string name) => request.Headers[name];

            public override byte[] GetPreloadedEntityBody() => body;

            public override bool IsEntireEntityBodyIsPreloaded() => true;

            public override int GetLocalPort() => port;

            public override string GetServerName() => "127.0.0.1";

            public override void SendStatus(int statusCode, string statusDescription) => Status = statusCode;

            public override void SendKnownResponseHeader(int index, string value)
            {
                if (index == HeaderContentType)
                {
                    ContentType = value;
                }
            }

            public override void SendResponseFromMemory(byte[] data, int length) => Output.Write(data, 0, length);

            public override void EndOfRequest() => Done.Set();
        }
    }
}
