using UnityEngine;
using System.Collections;

/// <summary>
/// C_HUDShowBestStreak.
/// </summary>
[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDShowBestStreak : MonoBehaviour {

	/// <summary>
	/// PT component that is added at runtime.
	/// <example>PT Component is used like this<code>C_HUDShowBestStreak.I.PT.GetComponent<UITweener>().Play(true);</code></example>
	/// </summary>
	[HideInInspector]
	public PanelTween PT;

	public static C_HUDShowBestStreak I = null;
	
	/// <summary>
	/// This animation.
	/// </summary>
	Animation animButton;

	void OnEnable() {
		I = this; 
		
		PT = GetComponent<PanelTween>(); 
	}

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () {
		animButton = GetComponent<Animation>();
			
		// Starts squashed to 0.8 on x. RewindAnim restores this scale after every play.
		transform.localScale = new Vector3(0.8f, 1.0f, 1.0f);
	}
	
	/// <summary>
	/// Triggers the button animation.
	/// </summary>
	public void TriggerButtonAnimation() {
		// Needs an Animation component on this object, and Start must already have run.
		animButton.Play();
		AudioManager.I.PlayAudios(A_CLIPBestLevel.I.VT);
		StartCoroutine(RewindAnim());
	}
	
	/// <summary>
	/// Rewinds the animation.
	/// </summary>
	/// <returns>The animation.</returns>
	IEnumerator RewindAnim() {
		// Polls once per frame until the clip stops, then resets the scale the animation changed.
		while (animButton.isPlaying) {
			yield return new WaitForEndOfFrame();
		}
		
		transform.localScale = new Vector3(0.8f, 1.0f, 1.0f);
	}
}
