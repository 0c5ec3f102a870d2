using UnityEngine;

/// <summary>
/// Panel for the menu's loading screen, faded out by the menu manager.
/// </summary>
[RequireComponent(typeof(PanelTween),typeof(TweenAlpha))]
public class C_HUDLoading : MonoBehaviour
{
	public static C_HUDLoading I = null;

	[HideInInspector]
	public PanelTween PT;
	
	void OnEnable()
	{
		I = this;
		PT = GetComponent<PanelTween>();
	}
}
