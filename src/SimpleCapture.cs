using UnityEngine;

public class SimpleCapture : MonoBehaviour
{
	int incrementor=0;
	public int sizeMulitplier=2;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.C))
		{

			// The counter gives each file in a run its own name; a sizeMulitplier of 2 doubles the
			// resolution.
			Application.CaptureScreenshot("screenshot" + incrementor++ + ".png",sizeMulitplier);
		}
	
	}
}
