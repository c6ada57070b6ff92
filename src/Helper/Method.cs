/*
 * Holds an article number, a name and a method number; all three are set by the constructor and
 * stay writable afterwards.
 */
namespace ProveConnect.Helper
{
    public class Method
    {
        public Method( string articleNumber, string name, int methodNumber )
        {
            Name = name;
            ArticleNumber = articleNumber;
            MethodNumber = methodNumber;
        }

        public string Name { get; set; }
        public string ArticleNumber { get; set; }
        public int MethodNumber { get; set; }

    }
}
