/*
 * Holds its PanelTween under static I; OnCloseMissions returns to the main menu by fading it in
 * and this panel out.
 */
using UnityEngine;

[RequireComponent(typeof(PanelTween),typeof(TweenAlpha))]
public class C_HUDMissions : MonoBehaviour
{
	public static C_HUDMissions I = null;

	[HideInInspector]
	public PanelTween PT;
	
	void OnEnable()
	{
		I = this;
		PT = GetComponent<PanelTween>();
	}
	
	public void OnCloseMissions()
	{
		UIManager.I.FadeInContainers(C_HUDMainMenu.I.PT);
		UIManager.I.FadeOutContainers(I.PT);
	}
}
