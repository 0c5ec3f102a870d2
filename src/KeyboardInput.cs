/*
 * Turns mouse input into car commands while the round runs. A press records the screen point when
 * it lands on a layer-8 collider; while held, a pointer more than 10 pixels from that point over a
 * car boosts it through MoveCarFast; releasing over a car with no movement measured calls StopCar.
 * It needs a GameController on the same object for stopGame and uses the main camera.
 */
using UnityEngine;

public class KeyboardInput : MonoBehaviour {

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
	
	void Update () {
		if(gController.stopGame)
			return;

		//	------------------------------------------
		if(Input.GetMouseButtonDown(0)) {
		
			ray = cam.ScreenPointToRay(Input.mousePosition);
			// Only layer 8 is hit, at the clicked point itself.
			hit = Physics2D.Raycast (ray.origin, Vector2.zero, 1000f, 1<<8); 
			
			if(hit.collider != null) {
				screenTarget = Input.mousePosition;
			} else {
				isMouseDown = false;
				screenTarget = Vector3.zero;	// RESET
			}
		}

		//	------------------------------------------
		if(Input.GetMouseButton(0)) {

			// When the press missed, screenTarget is zero, so the distance is taken from the
			// screen origin; the last value carries over to the release test below.
			deltaMouse = Vector3.Distance(screenTarget, Input.mousePosition);

			ray = cam.ScreenPointToRay(Input.mousePosition);
			hit = Physics2D.Raycast (ray.origin, Vector2.zero, 1000f, 1<<8); 
			
			if(hit.collider != null && deltaMouse > 10f) {
				carController = hit.collider.gameObject.GetComponent<CarController>();
				
				if(carController != null) {
					carController.MoveCarFast();
				}
			}
		}
		
		//	------------------------------------------
		if(Input.GetMouseButtonUp(0)) {
			
			ray = cam.ScreenPointToRay(Input.mousePosition);
			hit = Physics2D.Raycast (ray.origin, Vector2.zero, 1000f, 1<<8); 

			// A release counts as a tap only when deltaMouse is exactly 0, meaning the pointer sat
			// on the press point in the last held frame.
			if(hit.collider != null && deltaMouse == 0.0f) {
				carController = hit.collider.gameObject.GetComponent<CarController>();

				if(carController != null) {
					carController.StopCar();
					isMouseDown = false;
				}
			}
		}
		
	} //	End Update ()

	
	
	//	--------------------------------------
	void GetMouseButtonState() {
		if(Input.GetMouseButtonDown(0) || Input.GetMouseButton(0)) {
			isMouseDown = true;
		} else if(Input.GetMouseButtonUp(0)) {
			isMouseDown = false;
		}
	}
}
