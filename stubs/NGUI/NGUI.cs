// Replacement for the NGUI widgets and tweens that src/ calls (not NGUI): widget alpha and colour, label
// text, progress value, and tweens that run from `from` to `to` over `duration` of game time once started.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIProgressBar : MonoBehaviour
{
	float current;

	public float value { get { return current; } set { current = Mathf.Clamp01(value); } }
}

public class UISlider : UIProgressBar { }

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback callback;

	public EventDelegate(Callback call) { callback = call; }

	/// <summary>
	/// The list then holds that one callback.
	/// </summary>
	public static void Set(List<EventDelegate> list, Callback call)
	{
		list.Clear();
		list.Add(new EventDelegate(call));
	}

	internal static void Execute(List<EventDelegate> list)
	{
		foreach (var d in list.ToArray()) d.callback();
	}
}

/// <summary>
/// Disabled until started; when it reaches its end it disables itself, then runs onFinished.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float factor;
	int direction = 1;

	protected UITweener() { enabled = false; }

	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
		tween.duration = duration;
		tween.direction = 1;
		tween.factor = 0;
		tween.enabled = true;
		return tween;
	}

	public void Play(bool forward)
	{
		direction = forward ? 1 : -1;
		enabled = true;
	}

	public void PlayForward() { Play(true); }

	public void ResetToBeginning()
	{
		factor = direction > 0 ? 0 : 1;
		Sample(factor);
	}

	void Update()
	{
		float end = direction > 0 ? 1 : 0;
		factor = duration > 0 ? Mathf.Clamp01(factor + direction * Time.deltaTime / duration) : end;
		if (Mathf.Abs(factor - end) < 0.0001f) factor = end;
		Sample(factor);
		if (factor == end)
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	protected abstract void Sample(float f);
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;

	protected override void Sample(float f) { GetComponent<UIWidget>().alpha = Mathf.Lerp(from, to, f); }
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;

	protected override void Sample(float f) { GetComponent<UIWidget>().color = Color.Lerp(from, to, f); }
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Sample(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1, 1, 1), to = new Vector3(1, 1, 1);

	protected override void Sample(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

public class TweenVolume : UITweener
{
	public float from = 1f, to = 1f;

	public float value { get { return GetComponent<AudioSource>().volume; } }

	protected override void Sample(float f) { GetComponent<AudioSource>().volume = Mathf.Lerp(from, to, f); }
}
