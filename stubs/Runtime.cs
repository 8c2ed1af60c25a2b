// A stand-in for the UnityScript runtime helper that the scripts call, not that runtime.
namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		/// <summary>The whole part.</summary>
		public static int parseInt(float value) => (int)value;
	}
}
