using UnityEngine;

/// <summary>
/// Last enabled instance takes the static slot and survives level loads.
/// </summary>
[RequireComponent(typeof(VolumeTween),typeof(TweenVolume))]
public class A_CLIPBoost : MonoBehaviour
{
	public static A_CLIPBoost I = null;
	
	[HideInInspector]public VolumeTween VT;

	void OnEnable()
	{
		I = this;
		DontDestroyOnLoad(this);
		VT = this.GetComponent<VolumeTween>();
	}
}
