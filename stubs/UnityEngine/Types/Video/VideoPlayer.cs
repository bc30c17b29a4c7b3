// Stand-in for UnityEngine.Video.VideoPlayer and VideoClip: no decoder, so a video shows nothing and is over at once.
namespace UnityEngine.Video
{
	public sealed class VideoClip : Object
	{
		VideoClip() { }

		public double length { get; set; }
	}

	public sealed class VideoPlayer : Behaviour
	{
		public VideoClip clip { get; set; }
		public RenderTexture targetTexture { get; set; }
		public bool isPlaying => false;

		public void Play() { }
		public void Stop() { }
	}
}
