// Stand-in for UnityEngine.GUIUtility: the system clipboard, kept in memory (there is no desktop clipboard here).
namespace UnityEngine
{
	public static class GUIUtility
	{
		public static string systemCopyBuffer { get; set; } = "";
	}
}
