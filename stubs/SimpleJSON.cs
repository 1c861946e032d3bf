// Stand-in for the SimpleJSON library, which no registry here serves: only the type that
// BaseObject takes. Not the library.
namespace SimpleJSON
{
    public class JSONNode { }
}
