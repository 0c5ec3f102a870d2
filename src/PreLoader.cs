/*
 * Shows loading progress, then opens the Menu scene. Web builds poll the Game level's stream
 * progress from Update each frame. Mobile builds run a coroutine that animates a simulated bar.
 * Both paths end in WaitToLoad, which loads Menu after a delay.
 */
using UnityEngine;
using System.Collections;

public class PreLoader : MonoBehaviour 
{
	float percentage = 0f;
	float perc= 0f;
	public UILabel progressTitle;
	public UILabel progressPercent;
	public UISlider progressBar;

	float progress = 0;
	float startTime;


	public DeviceType CurrentBuildDevice = DeviceType.Web; 

	public enum DeviceType
	{
		Web,
		Mobile,
	}


	float sliderDuration = 12.0f;
	// Use this for initialization
	void Start ()
	{
		if (CurrentBuildDevice == DeviceType.Mobile) 
		{
			StartCoroutine(MobileLoadBar());
		}
	}

	public void Update()
	{
		if (CurrentBuildDevice == DeviceType.Web)
		{
			DownloadGame ();
		}
	}

	void DownloadGame()
	{
		 // Stream progress runs from 0 to 1 and is scaled to a percentage here.
		 percentage = Application.GetStreamProgressForLevel("Game") * 100;
		perc= Mathf.RoundToInt(percentage);
		progressBar.value = Application.GetStreamProgressForLevel ("Game");
		progressPercent.text= perc.ToString ();


		if(percentage>=100) //do it when percentage reaches 100
		{
			StartCoroutine(WaitToLoad(0.5f));
		}
	}

	IEnumerator MobileLoadBar()
	{
		yield return new WaitForSeconds (2);
		startTime = Time.time;
		
		while(true) 
		{
			// The int overload of Random.Range excludes its maximum, so the duration is re-rolled
			// every frame to between 62 and 123 seconds.
			sliderDuration = Random.Range(62,124);
			float t = (Time.time - startTime) / sliderDuration;
			progress= Mathf.SmoothStep (progress, 1, t);
			progressBar.value = progress;
			progressPercent.text= Mathf.Round (progressBar.value * 100).ToString() + " %";
			// The eased value nears 1 slowly, so 0.99 ends the loop and the bar is then forced to
			// 100 %.
			if (progressBar.value >= 0.99f)
			{
				break;
			}
			yield return new WaitForEndOfFrame();
		}
		
		progressBar.value = 1f;
		progressPercent.text= "100 %";
		StartCoroutine(WaitToLoad(0.5f));
	}
	
	IEnumerator WaitToLoad(float amount)
	{
		yield return new WaitForSeconds(amount);
		Application.LoadLevel("Menu");

	}

}
