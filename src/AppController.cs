using UnityEngine;
using System;

public class AppController : MonoBehaviour
{
	public AppController()
	{
	}
	
	void Start()
	{
		// stop controller from being destroyed on scene change
		DontDestroyOnLoad(this);	
	}
	
	/// <summary>
	/// Frees managed memory first, then unloads assets that are no longer referenced.
	/// </summary>
	public void iOSMemoryWarningReceiver(string msg)
	{
		GC.Collect();
		
		Resources.UnloadUnusedAssets();
	}
}
