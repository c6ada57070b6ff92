// Stand-in for EmbedIO's constants, which no registry here serves: the values the program names.
namespace Unosquare.Labs.EmbedIO.Constants
{
    public enum RoutingStrategy
    {
        Regex,
    }

    public enum HttpVerbs
    {
        Get,
        Post,
    }
}
