/*
 * Volume button panel that flips between muting and restoring all audio, showing the off sprite
 * while muted.
 */
using UnityEngine;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDVolumeOnOff : MonoBehaviour
{
	public static C_HUDVolumeOnOff I = null;

	[HideInInspector]
	public PanelTween PT;
	public GameObject offSprite;
	/// <summary>
	/// Starts false, so the first toggle mutes; true means muted.
	/// </summary>
	bool toggle = false;

	void OnEnable()
	{
		I = this;
		PT = GetComponent<PanelTween>();
	}

	void Start()
	{
		offSprite.SetActive(false);
	}

	public void ToggleAudioVolume()
	{
		toggle = !toggle;
		// Runs on every toggle, before the branch, whether muting or unmuting.
		AudioManager.I.FadeInAudios(A_CLIPButton.I.VT);
		if (toggle)
		{
			OnVolumeOff();
		}
		else
		{
			OnVolumeOn();
		}
	}

	void OnVolumeOn()
	{
		AudioManager.I.EnableAllAudios();
		offSprite.SetActive(false);
	}

	void OnVolumeOff()
	{
		AudioManager.I.DisableAllAudios();
		offSprite.SetActive(true);
	}
}
