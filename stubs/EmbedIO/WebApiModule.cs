// Stand-in for EmbedIO's Web API module, which no registry here serves: controllers whose handlers
// are matched by verb and whole path, each request served by a new controller instance.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using Unosquare.Labs.EmbedIO.Constants;

namespace Unosquare.Labs.EmbedIO.Modules
{
    public class WebApiModule
    {
        private readonly List<Tuple<WebApiHandlerAttribute, MethodInfo>> _handlers = new List<Tuple<WebApiHandlerAttribute, MethodInfo>>();

        public void RegisterController<T>() where T : WebApiController
        {
            foreach (var method in typeof(T).GetMethods())
            {
                foreach (var attribute in method.GetCustomAttributes<WebApiHandlerAttribute>())
                {
                    _handlers.Add(Tuple.Create(attribute, method));
                }
            }
        }

        /// <summary>
        /// False when no handler matches; a handler that throws answers 500.
        /// </summary>
        internal bool Handle(IHttpContext context)
        {
            // Only a whole, exact path matches in this stub, whereas EmbedIO's regex routing also
            // matches routes with placeholders such as {id}.
            var handler = _handlers.FirstOrDefault(h =>
                string.Equals(h.Item1.Verb.ToString(), context.Request.HttpMethod, StringComparison.OrdinalIgnoreCase)
                && h.Item1.Path == context.Request.Url.AbsolutePath);
            if (handler == null)
            {
                return false;
            }

            try
            {
                var controller = Activator.CreateInstance(handler.Item2.DeclaringType, context);
                handler.Item2.Invoke(controller, null);
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
                context.Response.StatusCode = (int) HttpStatusCode.InternalServerError;
            }

            return true;
        }
    }

    public abstract class WebApiController
    {
        protected WebApiController(IHttpContext context)
        {
            HttpContext = context;
        }

        public IHttpContext HttpContext { get; }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class WebApiHandlerAttribute : Attribute
    {
        public WebApiHandlerAttribute(HttpVerbs verb, string path)
        {
            Verb = verb;
            Path = path;
        }

        public HttpVerbs Verb { get; }

        public string Path { get; }
    }
}
