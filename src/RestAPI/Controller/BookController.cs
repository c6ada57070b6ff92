using Unosquare.Labs.EmbedIO;
using Unosquare.Labs.EmbedIO.Modules;

namespace ProveConnect.RestAPI.Controller
{
    /// <summary>
    /// Registered by NetworkService beside the cloud ingress controller; it serves no routes.
    /// </summary>
    public class BookController : WebApiController
    {
        public BookController(IHttpContext context) : base(context)
        {
        }
    }
}
