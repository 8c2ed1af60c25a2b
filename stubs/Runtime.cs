// A stand-in for the Boo and UnityScript runtime helpers that the scripts call, not those runtimes.
namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static float parseFloat(float value) => value;

		/// <summary>The whole part.</summary>
		public static int parseInt(float value) => (int)value;
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;
	}
}
