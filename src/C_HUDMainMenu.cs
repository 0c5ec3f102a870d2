using UnityEngine;

public class C_HUDMainMenu : MonoBehaviour
{
	public static C_HUDMainMenu I = null;

	[HideInInspector]
	public PanelTween PT;

	/// <summary>
	/// PT is fetched here, so PanelTween must be added before this script.
	/// </summary>
	void OnEnable()
	{
		I = this;
		PT = GetComponent<PanelTween>();
	}
}
