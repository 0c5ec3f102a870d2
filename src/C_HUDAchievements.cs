/*
 * Holds this panel's PanelTween under static I; closing fades the main menu in and this panel out.
 */
using UnityEngine;

public class C_HUDAchievements : MonoBehaviour
{
	public static C_HUDAchievements I = null;

	[HideInInspector]
	public PanelTween PT;
	
	void OnEnable()
	{
		I = this;
		PT = GetComponent<PanelTween>();
	}

	
	public void OnCloseAchievements()
	{
		UIManager.I.FadeInContainers(C_HUDMainMenu.I.PT);
		UIManager.I.FadeOutContainers(I.PT);
	}
}
