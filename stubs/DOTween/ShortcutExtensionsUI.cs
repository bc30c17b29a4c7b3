// Stands in for DOTween's UI module (DG.Tweening, DOTweenModuleUI): the DO... tweens of Slider, Image, Text and LayoutElement.
using System;
using System.Text;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class ShortcutExtensionsUI
	{
		static readonly System.Random random = new System.Random();

		public static TweenerCore<float> DOValue(this Slider target, float endValue, float duration, bool snapping = false)
		{
			return DOTween.Make(() => target.value, x => target.value = snapping ? Mathf.Round(x) : x, endValue, duration, Interp.LerpF, Interp.Add, target);
		}

		/// <summary>Tweens the fill amount, kept within 0..1.</summary>
		public static TweenerCore<float> DOFillAmount(this Image target, float endValue, float duration)
		{
			return DOTween.Make(() => target.fillAmount, x => target.fillAmount = x, Mathf.Clamp01(endValue), duration, Interp.LerpF, Interp.Add, target);
		}

		/// <summary>Tweens preferredWidth and preferredHeight together.</summary>
		public static TweenerCore<Vector2> DOPreferredSize(this LayoutElement target, Vector2 endValue, float duration, bool snapping = false)
		{
			return DOTween.Make(() => new Vector2(target.preferredWidth, target.preferredHeight), x =>
			{
				target.preferredWidth = snapping ? Mathf.Round(x.x) : x.x;
				target.preferredHeight = snapping ? Mathf.Round(x.y) : x.y;
			}, endValue, duration, Interp.LerpV2, Interp.Add, target);
		}

		/// <summary>
		/// Reveals endValue character by character over the duration; the part not yet revealed shows
		/// the rest of the starting text, or random characters when scrambleMode is set (scrambleChars
		/// for ScrambleMode.Custom). Rich-text tags are revealed like any other characters.
		/// </summary>
		public static TweenerCore<string> DOText(this Text target, string endValue, float duration, bool richTextEnabled = true,
			ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
		{
			var options = new StringOptions
			{
				richTextEnabled = richTextEnabled,
				scrambleMode = scrambleMode,
				scrambledChars = ScrambleSet(scrambleMode, scrambleChars)
			};
			return DOTween.Make(() => target.text, x => target.text = x, endValue ?? "", duration,
				(start, end, f) => TextAt(start ?? "", end, Mathf.Clamp01(f), options), null, target);
		}

		static string TextAt(string start, string end, float f, StringOptions options)
		{
			int n = (int)Math.Round(end.Length * f);
			var sb = new StringBuilder(end.Substring(0, n));
			if (options.scrambleMode == ScrambleMode.None || options.scrambledChars.Length == 0)
			{
				if (start.Length > n) sb.Append(start.Substring(n));
			}
			else
			{
				lock (random)
					for (int i = n; i < end.Length; i++)
						sb.Append(options.scrambledChars[random.Next(options.scrambledChars.Length)]);
			}
			return sb.ToString();
		}

		static char[] ScrambleSet(ScrambleMode mode, string custom)
		{
			switch (mode)
			{
				case ScrambleMode.Uppercase: return "ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray();
				case ScrambleMode.Lowercase: return "abcdefghijklmnopqrstuvwxyz".ToCharArray();
				case ScrambleMode.Numerals: return "0123456789".ToCharArray();
				case ScrambleMode.Custom: return (custom ?? "").ToCharArray();
				case ScrambleMode.All: return "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789".ToCharArray();
				default: return new char[0];
			}
		}
	}
}
