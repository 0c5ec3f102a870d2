/*
 * Turns touches into car commands while the round runs, handling every active touch each frame. A
 * touch on a layer-8 collider measures its screen distance from that collider's centre and takes
 * the CarController from the collider's parent. A move more than 5 pixels off centre boosts the
 * car, and an ending touch that began on a collider stops or resumes it.
 */
using UnityEngine;

public class MobileInput : MonoBehaviour {
	
	private GameController gController;
	private Ray ray;
	private RaycastHit2D hit;
	private bool isMouseDown = false;
	private CarController carController;
	private Vector3 screenTarget = Vector3.zero;
	private Camera cam;
	private float deltaMouse = 0f;

	//	------------------------------------
	void Start () {
		gController = GetComponent<GameController>();
		cam = Camera.main;	
	}
	

	//	------------------------------------
	void Update () {
		
		if(gController.stopGame)
			return;

		if(Input.touchCount > 0) {
			foreach (Touch touch in Input.touches) {
				
				ray = cam.ScreenPointToRay (touch.position);
				// Like the mouse path, only layer 8 at the touched point itself is hit.
				hit = Physics2D.Raycast (ray.origin, Vector2.zero, 1000f, 1<<8);
				
				if(hit.collider != null) {
					screenTarget = cam.WorldToScreenPoint(hit.collider.transform.position);
					deltaMouse = Vector2.Distance(new Vector2(screenTarget.x, screenTarget.y), touch.position);

					// The car script sits on the parent, so the hit collider must be a child of
					// the car object.
					carController = hit.collider.transform.parent.GetComponent<CarController>();
				}

				switch(touch.phase) {
						
				case TouchPhase.Began:
					if(hit.collider != null && !isMouseDown) {
						isMouseDown = true;
					}

					break;
						
				case TouchPhase.Moved:
					if(deltaMouse > 5f &&  carController != null) {
						carController.MoveCarFast();
						
						ResetTouchValues();
					}

					break;
						
				case TouchPhase.Ended:
					if(isMouseDown &&  carController != null) {
						carController.StopCar();
						ResetTouchValues();
					}
					
					break;
						
				default:
					break;
				}
			}
		}
	}

	
	/// <summary>
	/// Clearing the stored car after each command keeps later phases of the same touch from acting
	/// on it unless a new hit sets it again.
	/// </summary>
	void ResetTouchValues() {
		isMouseDown = false;
		carController = null;
		screenTarget = Vector3.zero;
		deltaMouse = 0f;
	}
}
