using UnityEngine;

public class NGUIHelper : MonoBehaviour 
{
	#region NGUI Tweening
	/// <summary>
	/// This helper and those below do nothing when the object lacks the matching component.
	/// </summary>
	public static void OnUITweenColor(GameObject uiWidget, float fadeTime, Color fromColor, Color toColor)
	{
		TweenColor fc = uiWidget.GetComponent<TweenColor>();
		if (fc != null)
		{
			fc.from = fromColor;
			fc.to = toColor;
			fc.duration = fadeTime;
			// Resetting before Play(true) makes a tween that already finished run again from
			// 'from'.
			fc.ResetToBeginning();
			fc.Play(true);
		}
	}

	public static void OnUITweenAlpha(GameObject uiWidget, float fadeTime, float fromAlpha, float toAlpha)
	{
		TweenAlpha fc = uiWidget.GetComponent<TweenAlpha>();
		if (fc != null)
		{
			fc.from = fromAlpha;
			fc.to = toAlpha;
			fc.duration = fadeTime;
			fc.ResetToBeginning();
			fc.Play(true);
		}
	}
	
	public static void OnUITweenPosition(GameObject uiWidget, float delay, Vector2 fromPos, Vector2 toPos)
	{
		// Both ends get a z of -1.
		OnUITweenPosition(uiWidget, delay, fromPos, toPos, -1);
	}

	public static void OnUITweenPosition(GameObject uiWidget, float delay, Vector2 fromPos, Vector2 toPos, float depth)
	{
		TweenPosition fc = uiWidget.GetComponent<TweenPosition>();
		if (fc != null)
		{
			// Both ends share the given z, so the tween never moves along z.
			fc.from = new Vector3(fromPos.x, fromPos.y, depth);
			fc.to = new Vector3(toPos.x, toPos.y, depth);
			// The value named delay is used as the tween's duration.
			fc.duration = delay;
			fc.ResetToBeginning();
			fc.Play(true);
		}
	}
	
	public static void OnUITweenScale(GameObject uiWidget, float delay, Vector2 fromScale, Vector2 toScale)
	{
		OnUITweenScale(uiWidget, delay, fromScale, toScale, -1);
	}
	
	public static void OnUITweenScale(GameObject uiWidget, float delay, Vector2 fromScale, Vector2 toScale, float depth)
	{
		TweenScale fc = uiWidget.GetComponent<TweenScale>();
		if (fc != null)
		{
			// depth becomes the z scale of both ends; the shorter overload passes -1.
			fc.from = new Vector3(fromScale.x, fromScale.y, depth);
			fc.to = new Vector3(toScale.x, toScale.y, depth);
			fc.duration = delay;
			fc.ResetToBeginning();
			fc.Play(true);
		}
	}
	
	public static void OnUILabelSetText(GameObject uiLabel, string txt)
	{
		UILabel lbl = uiLabel.GetComponent<UILabel>();
		if (lbl != null)
		{
			lbl.text = txt;
		}
	}
	#endregion
}
