/*
 * Publishes the last enabled instance as static I, caching its required PanelTween component.
 */
using UnityEngine;

[RequireComponent(typeof(PanelTween),typeof(TweenAlpha))]
public class C_HUDDeathScreen : MonoBehaviour
{
	public static C_HUDDeathScreen I = null;

	[HideInInspector]
	public PanelTween PT;
	
	void OnEnable()
	{
		I = this;
		PT = GetComponent<PanelTween>();
	}
}
