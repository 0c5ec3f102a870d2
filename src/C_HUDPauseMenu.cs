/*
 * Going home fades out this panel and the game HUD, fades in the main menu, then loads the scene
 * at build index 0.
 */
using UnityEngine;

public class C_HUDPauseMenu : MonoBehaviour
{
	public static C_HUDPauseMenu I = null;

	[HideInInspector]
	public PanelTween PT;
	
	void OnEnable()
	{
		I = this;
		PT = GetComponent<PanelTween>();
	}
	public void DisplayHome()
	{
		UIManager.I.FadeOutContainers(I.PT,C_HUDGame.I.PT);
		UIManager.I.FadeInContainers(C_HUDMainMenu.I.PT);
		Application.LoadLevel(0);
	}
}
