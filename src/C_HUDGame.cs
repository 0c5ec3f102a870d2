/*
 * Publishes the last enabled instance as static I, caching its required PanelTween.
 */
using UnityEngine;

[RequireComponent(typeof(PanelTween),typeof(TweenAlpha))]
public class C_HUDGame : MonoBehaviour
{
	public static C_HUDGame I = null;

	[HideInInspector]
	public PanelTween PT;
	
	void OnEnable()
	{
		I = this;
		PT = GetComponent<PanelTween>();
	}
}
