// Stand-in for NGUI's tweens: UITweener, TweenPosition, TweenScale, TweenColor, TweenAlpha, TweenWidth, SpringPosition, UIPlayTween.
using AnimationOrTween;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, SpringIn }

	public Method method;
	public float duration = 1f;
	public float delay;
	public GameObject eventReceiver;
	public string callWhenFinished;

	bool mForward = true;
	float mFactor;
	float mElapsed;

	public Transform cachedTransform
	{
		get { return transform; }
	}

	/// <summary>
	/// Waits out the delay, then moves the factor towards its end; at the end the tween disables
	/// itself and calls callWhenFinished on eventReceiver.
	/// </summary>
	void Update()
	{
		mElapsed += Time.deltaTime;
		if (mElapsed < delay) return;
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		mFactor = Mathf.Clamp01(mFactor + (mForward ? step : -step));
		bool done = mFactor == (mForward ? 1f : 0f);
		Sample(mFactor, done);
		if (!done) return;
		enabled = false;
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
		{
			eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		}
	}

	public void Sample(float factor, bool isFinished)
	{
		float t = Mathf.Clamp01(factor);
		if (method == Method.EaseIn) t = t * t;
		else if (method == Method.EaseOut) t = 1f - (1f - t) * (1f - t);
		else if (method == Method.SpringIn)
		{
			// Overshoots the end a little, then settles on it.
			t -= 1f;
			t = t * t * (2.70158f * t + 1.70158f) + 1f;
		}
		OnUpdate(t);
	}

	protected abstract void OnUpdate(float factor);

	public void Play(bool forward)
	{
		mForward = forward;
		enabled = true;
	}

	public void ResetToBeginning()
	{
		mElapsed = 0f;
		mFactor = mForward ? 0f : 1f;
		Sample(mFactor, false);
	}

	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		UITweener tw = comp;
		tw.duration = duration;
		tw.eventReceiver = null;
		tw.callWhenFinished = null;
		tw.mForward = true;
		tw.mFactor = 0f;
		tw.mElapsed = 0f;
		tw.enabled = true;
		return comp;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		cachedTransform.localPosition = from + (to - from) * factor;
	}

	/// <summary>
	/// Unlike NGUI's TweenPosition.Begin, which samples the end at once and leaves the tween
	/// disabled when duration is zero or less, this one reaches the end on the next Update and then
	/// sends callWhenFinished.
	/// </summary>
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = Begin<TweenPosition>(go, duration);
		comp.from = go.transform.localPosition;
		comp.to = pos;
		return comp;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor)
	{
		cachedTransform.localScale = from + (to - from) * factor;
	}

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = Begin<TweenScale>(go, duration);
		comp.from = go.transform.localScale;
		comp.to = scale;
		return comp;
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void OnUpdate(float factor)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.color = from + (to - from) * factor;
	}

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor comp = Begin<TweenColor>(go, duration);
		UIWidget w = go.GetComponent<UIWidget>();
		comp.from = w != null ? w.color : color;
		comp.to = color;
		return comp;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor)
	{
		UIRect r = GetComponent<UIRect>();
		if (r != null) r.alpha = from + (to - from) * factor;
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = Begin<TweenAlpha>(go, duration);
		UIRect r = go.GetComponent<UIRect>();
		comp.from = r != null ? r.alpha : alpha;
		comp.to = alpha;
		return comp;
	}
}

public class TweenWidth : UITweener
{
	public int from = 100;
	public int to = 100;

	protected override void OnUpdate(float factor)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.width = Mathf.RoundToInt(from + (to - from) * factor);
	}
}

/// <summary>
/// Pulls the local position towards target, faster with a higher strength, and disables itself on arrival.
/// </summary>
public class SpringPosition : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	void Update()
	{
		Vector3 p = transform.localPosition;
		p += (target - p) * (1f - Mathf.Exp(-strength * Time.deltaTime));
		// Arrival here is a fixed squared distance of 0.0001 and sends no notice, whereas NGUI's
		// SpringPosition can call back when it arrives.
		if ((target - p).sqrMagnitude < 0.0001f)
		{
			p = target;
			enabled = false;
		}
		transform.localPosition = p;
	}

	public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPosition sp = go.GetComponent<SpringPosition>();
		if (sp == null) sp = go.AddComponent<SpringPosition>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}
}

public class UIPlayTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public Direction playDirection = Direction.Forward;

	/// <summary>
	/// Plays the tweens on tweenTarget (or this object) forward, or backward when playDirection is Reverse.
	/// </summary>
	public void Play(bool forward)
	{
		GameObject go = tweenTarget != null ? tweenTarget : gameObject;
		// Toggle is treated like Forward here, whereas NGUI's UIPlayTween flips each tween's
		// current direction and plays only the tweens of its tweenGroup.
		if (playDirection == Direction.Reverse) forward = !forward;
		foreach (UITweener tw in go.GetComponents<UITweener>())
		{
			tw.Play(forward);
		}
	}
}
