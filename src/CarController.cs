/*
 * Moves one spawned car upward each physics step at a speed set by its state, and turns its
 * contacts into game events. Passing a trigger whose name contains "Score" adds points once per
 * car and boosts it. Hitting a Player-tagged body ends the round, shows the score board and starts
 * FinalScoreCalculations, which counts up the score, saves a high score and steps the ad counter.
 * Input scripts call MoveCarFast and StopCar to change the state, and movement halts while
 * GameController.I.stopGame is set.
 */
using UnityEngine;
using System.Collections;

public class CarController : MonoBehaviour {

	public bool isMoving = true;
	public GameObject scoreDisplayInCollision;
	public GameObject scoreDisplayInCollision2;
	public float carSpeed;
	public bool renderChange = false;
	public AudioClip[] honkSounds;

	public carStates currentState;
	public enum carStates { STOP, NORMALSPEED, DOUBLESPEED }
	
	private string incomingName = "";
	private bool justOnce = false;
	
	private AudioSource aSource;
	private bool alreadySpedUp = false;

	// Use this for initialization
	void Start () {
		currentState = carStates.NORMALSPEED;
		// Spreads the Inspector speed between itself and twice itself, so a set value of 2 gives a
		// speed from 2 to 4; running this again would compound, so it belongs only in Start.
		carSpeed = Random.Range(carSpeed, carSpeed * 2);
		aSource = GetComponent<AudioSource>();
		// The first child's renderer stays hidden until a Player collision shows it on both cars.
		transform.GetChild(0).renderer.enabled = false;
	}
	
	
	//	--------------------------------------------------------------------------
	void FixedUpdate () {
		
		if(GameController.I.stopGame)
			return;

		//	--------------------------------------------------------------
		switch(currentState) {
			
		case carStates.NORMALSPEED:
			this.gameObject.transform.Translate(Vector3.up * Time.deltaTime * carSpeed);
			
			if(Random.Range(0f,1f) > 0.9f) {
				int index = Random.Range(0, honkSounds.Length);
				aSource.clip = honkSounds[index];
			}

			break;
			
		case carStates.DOUBLESPEED:
			// Boosted cars travel 3.8 times their base speed, so a car of speed 3 moves 11.4 units
			// per second.
			this.gameObject.transform.Translate(Vector3.up * Time.deltaTime * carSpeed * 3.8f);
			break;
			
		case carStates.STOP:
			this.gameObject.transform.Translate(Vector3.up * Time.deltaTime * carSpeed * 0);
			break;
			
		default:
			break;
		} //	End switch
	}

	
	//	--------------------------------------------------------------------------
	void OnTriggerEnter2D(Collider2D incoming) {
		
		incomingName = incoming.name;

		// justOnce limits scoring to the first Score trigger this car enters; later ones add
		// nothing.
		if(incomingName.Contains("Score") && !justOnce) {

			GameUIManager.I.UpdateScore(10);
			
			// A car already boosted earns 20 points and the second popup; otherwise it earns 10,
			// becomes boosted and gets the first popup, each popup offset by -2 on z.
			if(currentState == carStates.DOUBLESPEED) {
				GameUIManager.I.UpdateScore(10);
				Instantiate(scoreDisplayInCollision2, incoming.transform.position + new Vector3(0,0,-2), Quaternion.identity);
			} else {
				currentState = carStates.DOUBLESPEED;
				Instantiate(scoreDisplayInCollision, incoming.transform.position + new Vector3(0,0,-2), Quaternion.identity);
			}
			
			justOnce = true;
		}
	}

	//	-------------------------------------------------------------
	void OnCollisionEnter2D(Collision2D incoming) {
		
		switch(incoming.gameObject.tag) {
			
		case "Player":
			
			GameController.I.stopGame = true;

			AudioManager.I.FadeInAudios(A_CLIPDeath.I.VT);

			UIManager.I.FadeOutContainers(C_HUDGame.I.PT);
			
			GameController.I.gameMusic.volume = 0f;
			
			// The other car's collider is disabled so it takes part in no further collisions.
			incoming.collider.enabled = false;
			
			transform.GetChild(0).renderer.enabled = true;
			incoming.transform.GetChild(0).renderer.enabled = true;
			
			UIManager.I.FadeInContainers(C_HUDScoreBoard.I.PT);
			iTween.MoveTo(C_HUDScoreBoard.I.gameObject, iTween.Hash("islocal", true, "position", Vector3.zero, "time", 0.5f, "delay", 0.0f, "easetype", iTween.EaseType.spring));
		
			StartCoroutine(FinalScoreCalculations());
			break;
			
		case "DestroyColliders":
			Destroy(gameObject);
			break;

		default:
			break;
		}
	}

	IEnumerator FinalScoreCalculations() {

		yield return new WaitForSeconds(2.0f);

		if(GameUIManager.I.gameScore > 0) {
			StartCoroutine(GameUIManager.I.AnimateNumber(0, GameUIManager.I.gameScore)); 

			AudioManager.I.FadeInAudios(A_CLIPScore.I.VT);
		}

		// The wait applies only when there is a score to count up; with a score of 0 no count-up
		// was started and the loop falls through at once.
		while(!GameUIManager.I.animateDone  &&  GameUIManager.I.gameScore > 0) {
			yield return new WaitForEndOfFrame();
		}

		if(GameUIManager.I.IsNewHighScore()) {
			GameUIManager.I.UpdateNewHighScore(GameUIManager.I.gameScore);

			AudioManager.I.FadeInAudios(A_CLIPBonusScore.I.VT);

			GameUIManager.I.bestScore.text = GameUIManager.I.gameScore.ToString();
		}
		
		iTween.MoveTo(C_HUDRestart.I.gameObject, iTween.Hash("islocal", true, "position", Vector3.zero, "time", 0.5f, "delay", 0.0f, "easetype", iTween.EaseType.spring));
		
		// Round ends cycle 1, 2, 3: the first requests an interstitial, the second does nothing,
		// the third shows it and resets the counter to 0.
		AdManager.I.adCounter++;
		
		if(AdManager.I.adCounter == 1) {
			AdManager.I.RequestAdMobInter();
		}
		else if(AdManager.I.adCounter >= 3) {
			AdManager.I.adCounter = 0;
			AdManager.I.DisplayAdMobInter();
		}

		if(GameUIManager.I.gameScore == 0) {
			AudioManager.I.FadeInAudios(A_CLIPNoScore.I.VT);
		}
	}


	/// <summary>
	/// Moves the car fast.
	/// </summary>
	public void MoveCarFast() {
		// The boost sound plays only on the first boost of this car, though every call sets the
		// boosted state.
		if(!alreadySpedUp) {
			AudioManager.I.FadeInAudios(A_CLIPBoost.I.VT);
			alreadySpedUp = true;
		}

		currentState = carStates.DOUBLESPEED;
	}
	
	
	/// <summary>
	/// Stops the car.
	/// </summary>
	public void StopCar() {
		// A normal-speed or boosted car is stopped, and calling again on a stopped car resumes it
		// at normal speed, not boosted.
		if(currentState == carStates.NORMALSPEED) {
			currentState = carStates.STOP;
		}
		else if(currentState == carStates.STOP) {
			currentState = carStates.NORMALSPEED;
		}
		else if(currentState == carStates.DOUBLESPEED) {
			currentState = carStates.STOP;
		}
	}

	
}
