// Stand-in for the servers Ixsavo talks to, on 127.0.0.1 at the port it is given, each under its own path:
//   /analytics/  the usage-analytics and crash-report service (AnalyticsStandIn.cs)
//   /share/      the share-link web app (ShareLinkStandIn.cs)
//   /pdf/        the PDF service (PdfStandIn.cs)
// Run: dotnet run --project stubs/Services -- PORT   (or, in a test, StandInServices.start(port)).
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace ixsavo.standins
{
    public sealed class StandInServices : IDisposable
    {
        readonly HttpListener listener = new HttpListener();

        public string baseUrl { get; }
        public AnalyticsStandIn analytics { get; }
        readonly ShareLinkStandIn share;
        public PdfStandIn pdf { get; }

        StandInServices(int port)
        {
            baseUrl = $"http://127.0.0.1:{port}/";
            analytics = new AnalyticsStandIn();
            share = new ShareLinkStandIn(baseUrl + "share/");
            pdf = new PdfStandIn();
            listener.Prefixes.Add(baseUrl);
        }

        /// <summary>Starts listening on 127.0.0.1:port; the settings that point Ixsavo here are analyticsEndpoint, shareEndpoint and pdfEndpoint.</summary>
        public static StandInServices start(int port)
        {
            var services = new StandInServices(port);
            services.listener.Start();
            new Thread(services.serve) { IsBackground = true, Name = "stand-in services" }.Start();
            return services;
        }

        public string analyticsEndpoint => baseUrl + "analytics/";
        public string shareEndpoint => baseUrl + "share/";
        public string pdfEndpoint => baseUrl + "pdf/";

        void serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                ThreadPool.QueueUserWorkItem(_ => {
                    // a reply cut short because the stand-in was closed meanwhile has no one left to read it
                    try { answer(context); }
                    catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException || e is IOException) { }
                });
            }
        }

        void answer(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath;
            byte[] body;
            using (var buffer = new MemoryStream())
            {
                request.InputStream.CopyTo(buffer);
                body = buffer.ToArray();
            }
            reply reply;
            if (path.StartsWith("/analytics/")) reply = analytics.answer(request.HttpMethod, path.Substring("/analytics/".Length), body);
            else if (path.StartsWith("/share/")) reply = share.answer(request.HttpMethod, path.Substring("/share/".Length), request.ContentType, body);
            else if (path.StartsWith("/pdf/")) reply = pdf.answer(request.HttpMethod, body);
            else reply = reply.text(404, "no such service: " + path);
            context.Response.StatusCode = reply.status;
            context.Response.ContentType = reply.contentType;
            context.Response.ContentLength64 = reply.body.Length;
            context.Response.OutputStream.Write(reply.body, 0, reply.body.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }

        static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 5080;
            using (var services = start(port))
            {
                Console.WriteLine($"IXSAVO_ANALYTICS_ENDPOINT={services.analyticsEndpoint}");
                Console.WriteLine($"IXSAVO_WEBAPP_ENDPOINT={services.shareEndpoint}");
                Console.WriteLine($"IXSAVO_PDF_ENDPOINT={services.pdfEndpoint}");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }

    public struct reply
    {
        public int status;
        public string contentType;
        public byte[] body;

        public static reply text(int status, string text, string contentType = "text/plain") =>
            new reply { status = status, contentType = contentType + "; charset=utf-8", body = Encoding.UTF8.GetBytes(text) };
    }
}
