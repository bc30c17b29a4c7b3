// Stand-in for UnityEngine.Rendering: the render-state enums (the game only names the namespace).
namespace UnityEngine.Rendering
{
	public enum CompareFunction
	{
		Disabled = 0,
		Never = 1,
		Less = 2,
		Equal = 3,
		LessEqual = 4,
		Greater = 5,
		NotEqual = 6,
		GreaterEqual = 7,
		Always = 8,
	}
}
