// Stands in for the Spine runtime's Skeleton (namespace Spine): the posed bones and slots of one skeleton instance.
namespace Spine
{
	/// <summary>The stand-in holds no bones or slots, so there is no pose to reset.</summary>
	public class Skeleton
	{
		public void SetToSetupPose()
		{
		}
	}
}
