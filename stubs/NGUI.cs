// Stand-in for NGUI: the widgets, button and tweens these scripts call, plain.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public class UIToggle : MonoBehaviour
{
	public bool value;
}

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public bool repositionNow;

	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		int i = 0;
		foreach (Transform child in transform.children) child.localPosition = new Vector3(cellWidth * i++, 0, 0);
	}
}

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	// The host's click.
	public void Click()
	{
		foreach (EventDelegate d in onClick.ToArray()) d.Execute();
	}
}

public class EventDelegate
{
	MonoBehaviour target;
	string methodName;

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	public void Execute()
	{
		if (target) target.Send(methodName);
	}
}

public static class NGUITools
{
	public static T AddChild<T>(GameObject parent) where T : Component
	{
		GameObject child = new GameObject(typeof(T).Name);
		child.transform.parent = parent.transform;
		return child.AddComponent<T>();
	}

	public static BoxCollider AddWidgetCollider(GameObject go)
	{
		return go.GetComponent<BoxCollider>() ?? go.AddComponent<BoxCollider>();
	}
}

// Moves its value over duration seconds of frames, then calls onFinishAction once.
public abstract class UITweener : MonoBehaviour
{
	public float duration;
	public Action onFinishAction;
	float elapsed;

	protected abstract void OnUpdate(float factor);

	void Update()
	{
		elapsed += Time.deltaTime;
		float factor = Math.Min(1f, elapsed / duration);
		OnUpdate(factor);
		if (factor < 1) return;
		enabled = false;
		if (onFinishAction != null) onFinishAction();
	}

	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
		tween.duration = duration;
		tween.elapsed = 0;
		tween.enabled = true;
		tween.onFinishAction = null;
		return tween;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1, to = 1, value = 1;

	protected override void OnUpdate(float factor) { value = from + (to - from) * factor; }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = Begin<TweenAlpha>(go, duration);
		tween.from = tween.value;
		tween.to = alpha;
		return tween;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from, to;

	protected override void OnUpdate(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tween = Begin<TweenScale>(go, duration);
		tween.from = go.transform.localScale;
		tween.to = scale;
		return tween;
	}
}
