// Stand-in for EmbedIO's request context, which no registry here serves: the request and
// response that the controllers read and write.
using System.Net;

namespace Unosquare.Labs.EmbedIO
{
    public interface IHttpContext
    {
        HttpListenerRequest Request { get; }

        HttpListenerResponse Response { get; }
    }
}
