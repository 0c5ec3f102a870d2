/*
 * Spawns cars on timers at random respawn points while the round runs. stopGame starts true and
 * Start clears it before starting four repeating CreateNewCar schedules; reSpawnPositions and
 * busyTriggers are indexed in parallel, so busyTriggers needs at least as many entries.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

	public bool stopGame = true;
	
	public AudioSource gameMusic;
	
	public GameObject[] newCar;
	public Transform[] reSpawnPositions;
	public RepawnBusy[] busyTriggers;
	public float[] lastSlotTime;
	[HideInInspector]
	public int randomValue;

	public static GameController I = null;
	
	void OnEnable() {
		I = this;	
	}
	
	//	--------------------------------------------------------------
	void Start () {
		stopGame = false; 

		// The schedules stack: one every 0.8 s from the start, joined at 10, 20 and 41 seconds by
		// slower ones, so spawn attempts grow denser.
		InvokeRepeating("CreateNewCar", 0.0f, 0.8f); 
		
		InvokeRepeating("CreateNewCar", 10.0f, 1.3f);
		
		InvokeRepeating("CreateNewCar", 20.0f, 2.0f);

		InvokeRepeating("CreateNewCar", 41.0f, 2.0f);
	}
	
	
	//	--------------------------------------------------------------
	void CreateNewCar () {
		
		if(stopGame)
			return;
		
		randomValue = Random.Range(0, reSpawnPositions.Length);
	
		// A busy slot skips this attempt without retrying; marking it busy at once stops another
		// schedule from filling it before its trigger reports the new car.
		if(busyTriggers[randomValue].isBusy)
			return;
	
		busyTriggers[randomValue].isBusy = true;

	
		Instantiate(newCar[Random.Range(0, newCar.Length)], reSpawnPositions[randomValue].position, reSpawnPositions[randomValue].rotation);

	}
}
