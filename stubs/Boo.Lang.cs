// Stand-in for the Boo.Lang runtime that the engine's compiled scripts call; not served by NuGet.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Boo's string + object: joins the two, so "Lock" and 12 give "Lock12".</summary>
		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + rhs;
		}
	}
}
