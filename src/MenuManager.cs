/*
 * On menu start, fades out the loading panel and springs the title and main menu panels to their
 * local origin over half a second.
 */
using UnityEngine;

/// <summary>
/// MenuManager.
/// </summary>
public class MenuManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		UIManager.I.FadeOutContainers(C_HUDLoading.I.PT);
		iTween.MoveTo(C_HUDTitle.I.gameObject, iTween.Hash("islocal", true, "position", Vector3.zero, "time", 0.5f, "delay", 0.0f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo(C_HUDMainMenu.I.gameObject, iTween.Hash("islocal", true, "position", Vector3.zero, "time", 0.5f, "delay", 0.0f, "easetype", iTween.EaseType.spring));
	}
}
