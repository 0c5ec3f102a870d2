/*
 * Settings panel that registers itself as the shared instance and, when closed, fades the main
 * menu back in.
 */
using UnityEngine;

public class C_HUDSettings : MonoBehaviour
{
    public static C_HUDSettings I = null;

    [HideInInspector]
    public PanelTween PT;

    void OnEnable()
    {
        I = this;
        PT = GetComponent<PanelTween>();
    }

	public void OnCloseSettings()
	{
		UIManager.I.FadeInContainers(C_HUDMainMenu.I.PT);
		UIManager.I.FadeOutContainers(I.PT);
	}
}
