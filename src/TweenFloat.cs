using System.Collections;
using UnityEngine;

public class TweenFloat : MonoBehaviour
{
	private UIProgressBar pBar;
	public bool tweenOnStart = true;
	private float pValue = -0.25f;
	
	void Start()
	{
		pBar = GetComponent<UIProgressBar>();
		if (tweenOnStart) StartCoroutine(TweenProgressBarValue());
	}
	
	IEnumerator TweenProgressBarValue()
	{
		while (true)
		{
			pValue += .025f;
			pBar.value = pValue;
			// Wraps to -0.025 so the next step sets 0; each sweep is about 40 steps of 0.025 s.
			if (pValue >= 1f) pValue = -.025f;
			yield return new WaitForSeconds(.025f);
		}
	}
}
