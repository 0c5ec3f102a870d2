/*
 * Tutorial panel that returns to the main menu on close and can show a guide line for two seconds
 * before hiding it and replaying the hand animation from its start.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDTutorial : MonoBehaviour
{
    public static C_HUDTutorial I = null;

	[HideInInspector]
	public PanelTween PT;
	public GameObject lineSprite;
	public TweenPosition handTween;


	void OnEnable()
	{
		I = this;
		PT = GetComponent<PanelTween>();
	}

	void Start()
	{
		lineSprite.SetActive(false);
	}

	public void OnClose()
	{
		UIManager.I.FadeInContainers(C_HUDMainMenu.I.PT);
		UIManager.I.FadeOutContainers(I.PT);
	}

	public void OnLineDisplay()
	{
		lineSprite.SetActive(true);
		StartCoroutine(WaitToDisplayLine());
	}

	/// <summary>
	/// Each OnLineDisplay call starts its own coroutine, so two quick calls hide the line and
	/// replay the hand twice.
	/// </summary>
	IEnumerator WaitToDisplayLine()
	{
		yield return new WaitForSeconds(2);
		lineSprite.SetActive(false);
		handTween.ResetToBeginning();
		handTween.PlayForward();
	}
}
