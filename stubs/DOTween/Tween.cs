// Stands in for DOTween's tween (DG.Tweening): a position in time within a duration, playing or
// not. Whoever made the tween decides what a new position does.
using System;

namespace DG.Tweening
{
	public class Tween
	{
		internal float duration, position;
		internal bool playing;
		internal Action<float> goTo;

		public float fullPosition
		{
			get => position;
			set
			{
				position = value;
				goTo(value);
			}
		}
	}

	public static class TweenExtensions
	{
		public static bool IsPlaying(this Tween t) => t.playing;
		public static float Duration(this Tween t, bool includeLoops = true) => t.duration;
	}
}
