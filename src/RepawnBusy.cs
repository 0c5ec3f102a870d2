/*
 * Marks a spawn slot busy while colliders overlap its trigger and clear when one leaves, renaming
 * the object to show which.
 */
using UnityEngine;

public class RepawnBusy : MonoBehaviour {
	
	public static RepawnBusy repawnBusyInstance;
	public bool isBusy = false;
	
	void Start () {
		repawnBusyInstance = this;
	}
	
	void OnTriggerEnter2D() {
		isBusy = true;

		gameObject.name = "Busy ... ";
	}
	
	void OnTriggerStay2D () {
		isBusy = true;
		
		gameObject.name = "Very Busy ... ";
	}
	
	void OnTriggerExit2D () {
		isBusy = false;

		gameObject.name = "Clear ";
	}
}
