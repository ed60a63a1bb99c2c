// Stand-in for SimpleJSON: httptest and informationsave import the namespace and use nothing of it.
// A namespace is seen from another assembly only through a type, hence the one empty class.
namespace SimpleJSON
{
	public class JSONNode { }
}
