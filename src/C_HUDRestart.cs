using UnityEngine;

/// <summary>
/// C_HUDRestart.
/// </summary>
[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDRestart : MonoBehaviour {

	/// <summary>
	/// PT component that is added at runtime.
	/// <example>PT Component is used like this<code>C_HUDRestart.I.PT.GetComponent<UITweener>().Play(true);</code></example>
	/// </summary>
	[HideInInspector]
	public PanelTween PT;

	public static C_HUDRestart I = null;

	void OnEnable() {
		I = this; 

		PT = GetComponent<PanelTween>(); 
	}

	public void OnPressRestart() {
		// Loading by name needs a scene called "Game" in the build settings.
		Application.LoadLevel("Game");
	}

	public void OnPressMenu() {
		Application.LoadLevel("Menu");
	}

	public void OnTweenForward() {
		SendMessage("TweenUIElementForward", SendMessageOptions.DontRequireReceiver); 
	}

	public void OnTweenReverse() {
		SendMessage("TweenUIElementReverse", SendMessageOptions.DontRequireReceiver); 
	}
}
