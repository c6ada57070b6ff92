// Stand-in for EmbedIO's WebServer, which no registry here serves: only the members that
// NetworkService calls, handing the HTTP work to System.Net.HttpListener.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Unosquare.Labs.EmbedIO.Constants;
using Unosquare.Labs.EmbedIO.Modules;

namespace Unosquare.Labs.EmbedIO
{
    public class WebServer : IDisposable
    {
        private readonly List<WebApiModule> _modules = new List<WebApiModule>();

        public WebServer(string urlPrefix, RoutingStrategy strategy)
        {
            Listener.Prefixes.Add(urlPrefix);
        }

        public HttpListener Listener { get; } = new HttpListener();

        public ICollection<string> UrlPrefixes => Listener.Prefixes;

        public void RegisterModule(WebApiModule module) => _modules.Add(module);

        public T Module<T>() where T : WebApiModule => _modules.OfType<T>().FirstOrDefault();

        /// <summary>
        /// The listener starts before the first await, so a caller that does not await sees
        /// IsListening at once; a port that is taken faults the task and leaves it not listening.
        /// </summary>
        public async Task RunAsync()
        {
            Listener.Start();
            while (Listener.IsListening)
            {
                var context = await Listener.GetContextAsync();
                var _ = Task.Run(() => Handle(context));
            }
        }

        private void Handle(HttpListenerContext listenerContext)
        {
            using (var response = listenerContext.Response)
            {
                var context = new HttpContext(listenerContext);
                if (!_modules.Any(module => module.Handle(context)))
                {
                    response.StatusCode = (int) HttpStatusCode.NotFound;
                }
            }
        }

        public void Dispose() => Listener.Close();

        private class HttpContext : IHttpContext
        {
            public HttpContext(HttpListenerContext context)
            {
                Request = context.Request;
                Response = context.Response;
            }

            public HttpListenerRequest Request { get; }

            public HttpListenerResponse Response { get; }
        }
    }
}
