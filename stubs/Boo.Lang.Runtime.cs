// Stand-in for Boo.Lang.Runtime, Boo's runtime helpers, which no registry serves here: the one member
// that score.cs calls.
namespace Boo.Lang.Runtime {

public static class RuntimeServices {
	// Boo's + with text on one side joins the two values as text.
	public static string op_Addition (object left, object right) {
		return string.Concat (left, right);
	}
}

}
