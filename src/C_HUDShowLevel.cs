/*
 * Level display panel that registers itself as the shared instance and writes a level number into
 * its label.
 */
using UnityEngine;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDShowLevel : MonoBehaviour
{
	public static C_HUDShowLevel I = null;

	[HideInInspector]
	public PanelTween PT;
	public UILabel childGameLevelDigits;

	void OnEnable()
	{
		I = this;
		PT = GetComponent<PanelTween>();
	}

	/// <summary>
	/// The plain decimal form is shown, so level 7 displays as 7.
	/// </summary>
	public void SetGameLevel(int level)
	{
		childGameLevelDigits.text = level.ToString();
	}
}
