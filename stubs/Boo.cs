// Stand-in for the Boo language's runtime (Boo.Lang.Runtime), which converted scripts call: a string and a
// value joined.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string left, object right) { return left + right; }
	}
}
