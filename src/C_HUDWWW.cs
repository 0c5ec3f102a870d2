using UnityEngine;

/// <summary>
/// C_HUDWWW.
/// </summary>
[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDWWW : MonoBehaviour {
	
	/// <summary>
	/// PT component that is added at runtime.
	/// <example>PT Component is used like this<code>C_HUDWWW.I.PT.GetComponent<UITweener>().Play(true);</code></example>
	/// </summary>
	[HideInInspector]
	public PanelTween PT;

	public static C_HUDWWW I = null;
	
	/// <summary>
	/// This is the same registration as the other HUD panels: the last enabled instance becomes I.
	/// </summary>
	void OnEnable() {
		I = this; 
		
		PT = GetComponent<PanelTween>(); 
	}

	public void OnClickedLogo() {
		// The link buttons differ only in utm_content, so visits can be told apart by the button
		// that opened them.
		Application.OpenURL("http://www.gamesite.example/?utm_source=GS&utm_medium=Dev&utm_content=Logo&utm_campaign=TrafficBlockJam"); 
	}
	
	public void OnClickedMoreGames() {
		Application.OpenURL("http://www.gamesite.example/?utm_source=GS&utm_medium=Dev&utm_content=MoreGames&utm_campaign=TrafficBlockJam"); 
	}
	
	public void OnClickedPreLoader() {
		Application.OpenURL("http://www.gamesite.example/?utm_source=GS&utm_medium=Dev&utm_content=PreLoader&utm_campaign=TrafficBlockJam"); 
	}
	
	public void OnClickedWebSite() {
		Application.OpenURL("http://www.gamesite.example"); 
	}
}
