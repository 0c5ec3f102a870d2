/*
 * Animates a score popup: it rises 3 units over a second, fades and shrinks after short delays,
 * and is destroyed after 3 seconds.
 */
using UnityEngine;

public class ScoreMover : MonoBehaviour {

	void Start () {
		iTween.MoveTo(gameObject, transform.position + new Vector3(0f, 3f, 0f), 1f);
		iTween.FadeTo(gameObject, iTween.Hash("delay", .5f, "time", .5f, "alpha", 0));
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.8f, "delay", 0.3f, "easetype", iTween.EaseType.easeInBounce));
		
		Destroy(gameObject, 3f);
	}
}
