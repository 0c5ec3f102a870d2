using UnityEngine;

[RequireComponent(typeof(PanelTween),typeof(TweenAlpha))]
public class C_HUDMessages : MonoBehaviour
{
	public static C_HUDMessages I = null;

	[HideInInspector]
	public PanelTween PT;
	
	private UILabel label;

	void OnEnable()
	{
		I = this;
		PT = GetComponent<PanelTween>();
	}

	/// <summary>
	/// The label is looked up in Start, so SetMessageText only works after Start has run.
	/// </summary>
	void Start()
	{
		label = GetComponentInChildren<UILabel>();
	}

	public void SetMessageText(string txt)
	{
		label.text = txt;
	}
}
