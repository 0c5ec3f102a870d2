using UnityEngine;
using System.Collections;
using System.IO;

public class ScreenShot : MonoBehaviour
{
	int count;
	void Update () 
	{
		if( Input.GetKeyDown("k"))
		{
			StartCoroutine(ScreenshotEncode());
		}
	}
	IEnumerator ScreenshotEncode()
	{
		// ReadPixels needs the finished frame, so capture waits until rendering ends.
		yield return new WaitForEndOfFrame();
		Texture2D texture = new Texture2D(Screen.width,Screen.height,TextureFormat.RGB24,false);
		texture.ReadPixels(new Rect(0,0,Screen.width,Screen.height),0,0);
		texture.Apply();
		yield return 0;
		byte[] bytes = texture.EncodeToPNG();
		// The screenshots folder must already exist, and count restarts at zero, so earlier files
		// get overwritten.
		File.WriteAllBytes(Application.dataPath + "/screenshots/testscreen" + "-"+count + ".png",bytes);
		count++;
		Object.DestroyObject(texture);

	}
}
