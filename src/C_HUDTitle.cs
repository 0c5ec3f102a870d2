using UnityEngine;

/// <summary>
/// C_HUDTitle.
/// </summary>
[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDTitle : MonoBehaviour {

	/// <summary>
	/// PT component that is added at runtime.
	/// <example>PT Component is used like this<code>C_HUDTitle.I.PT.GetComponent<UITweener>().Play(true);</code></example>
	/// </summary>
	[HideInInspector]
	public PanelTween PT;

	public static C_HUDTitle I = null;

	void OnEnable() {
		I = this; 

		PT = GetComponent<PanelTween>(); 
	}

	/// <summary>
	/// Goes to every component on this object. DontRequireReceiver avoids an error when none
	/// handles it.
	/// </summary>
	public void OnTweenForward() {
		SendMessage("TweenUIElementForward", SendMessageOptions.DontRequireReceiver); 
	}

	public void OnTweenReverse() {
		SendMessage("TweenUIElementReverse", SendMessageOptions.DontRequireReceiver); 
	}
}
