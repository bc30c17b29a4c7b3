// Stand-in for UnityEngine: the base of every engine object.
namespace UnityEngine
{
	public class Object
	{
	}
}
