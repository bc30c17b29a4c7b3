// Stands in for DOTween's enums (DG.Tweening): Ease, LoopType, PathType, PathMode, RotateMode, ScrambleMode.
namespace DG.Tweening
{
	/// <summary>Easing curves, in DOTween's order. The Flash family is eased linearly here.</summary>
	public enum Ease
	{
		Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
		InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo,
		InCirc, OutCirc, InOutCirc, InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack,
		InBounce, OutBounce, InOutBounce, Flash, InFlash, OutFlash, InOutFlash, INTERNAL_Zero, INTERNAL_Custom
	}

	/// <summary>Restart: each loop starts over; Yoyo: every other loop runs backwards; Incremental: each loop adds the change again.</summary>
	public enum LoopType { Restart, Yoyo, Incremental }

	/// <summary>How DOPath joins its waypoints: straight lines or a Catmull-Rom curve through them.</summary>
	public enum PathType { Linear, CatmullRom }

	/// <summary>DOPath's orientation mode; it only matters for look-ahead orientation, which the stand-in doesn't do.</summary>
	public enum PathMode { Ignore, Full3D, TopDown2D, Sidescroller2D }

	/// <summary>Fast takes the shortest way to the end angles; the others turn by the whole difference.</summary>
	public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

	/// <summary>Characters shown in the not yet revealed part of a DOText tween.</summary>
	public enum ScrambleMode { None, All, Uppercase, Lowercase, Numerals, Custom }
}
