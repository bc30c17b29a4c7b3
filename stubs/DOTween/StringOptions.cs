// Stands in for DOTween's StringOptions (DG.Tweening.Plugins.Options): how a DOText tween shows the part of the text not yet revealed.
namespace DG.Tweening.Plugins.Options
{
	public struct StringOptions
	{
		public bool richTextEnabled;
		public ScrambleMode scrambleMode;
		public char[] scrambledChars;
	}
}
