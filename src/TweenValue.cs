using UnityEngine;

/// <summary>
/// Counts a label from one value to another over a duration, writing each value through a format.
/// </summary>
public class TweenValue : UITweener
{
	UILabel label;
	float from;
	float to;
	string format;

	public static TweenValue BeginLabel(UILabel label, float duration, float from, float to, string format)
	{
		TweenValue tween = Begin<TweenValue>(label.gameObject, duration);
		tween.label = label;
		tween.from = from;
		tween.to = to;
		tween.format = format;
		return tween;
	}

	protected override void OnUpdate(float factor)
	{
		// The last step writes the end value itself, so the count ends on it exactly.
		label.text = string.Format(format, factor < 1 ? from + (to - from) * factor : to);
	}
}
