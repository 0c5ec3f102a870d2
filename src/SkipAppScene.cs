using UnityEngine;

public class SkipAppScene : MonoBehaviour
{
	public bool     skipScene   = false;
	public string   sceneTo;
	void Start()
	{
		// sceneTo must name a scene that is in the build.
		if(skipScene) Application.LoadLevel(sceneTo);
	}
}
