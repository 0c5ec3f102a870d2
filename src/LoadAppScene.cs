/*
 * Loads the named scene on request, either at once or after a delay run as a coroutine, and can
 * also quit the application.
 */
using System.Collections;
using UnityEngine;

public class LoadAppScene : MonoBehaviour {
	public bool loadWithDelay = false;
	public string sceneToLoad = "SlotPlay";
	public float delayAmount = 1.0f;
	
	public void OnLoadLevel() {
		if (loadWithDelay)
			StartCoroutine(OnLoadWithDelay());
		else
			Application.LoadLevel(sceneToLoad);
	}
	
	IEnumerator OnLoadWithDelay() {
		// The delay is in scaled game-time seconds.
		yield return new WaitForSeconds(delayAmount);
		
		Application.LoadLevel(sceneToLoad);
	}
	
	public void OnQuitApplication() {
		Application.Quit();
	}
}
