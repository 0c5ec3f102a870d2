using UnityEngine;

/// <summary>
/// C_HUDScoreBoard.
/// </summary>
[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDScoreBoard : MonoBehaviour {

	/// <summary>
	/// PT component that is added at runtime.
	/// <example>PT Component is used like this<code>C_HUDScoreBoard.I.PT.GetComponent<UITweener>().Play(true);</code></example>
	/// </summary>
	[HideInInspector]
	public PanelTween PT;

	public static C_HUDScoreBoard I = null;
	
	/// <summary>
	/// Other scripts reach this panel through I, so it must have been enabled before they use it.
	/// </summary>
	void OnEnable() {
		I = this; 
		
		PT = GetComponent<PanelTween>(); 
	}

	public void OnTweenForward() {
		SendMessage("TweenUIElementForward", SendMessageOptions.DontRequireReceiver); 
	}
}
