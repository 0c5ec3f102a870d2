/*
 * Holds the round score and its labels, and runs the end-of-round count-up. UpdateScore adds to
 * gameScore and refreshes the live label, while AnimateNumber steps a second label toward the
 * final score and sets animateDone for callers that poll it. IsNewHighScore and UpdateNewHighScore
 * compare with and store the "highscore" PlayerPrefs entry, which reads as 0 when unset.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// GameUIManager.
/// </summary>
public class GameUIManager : MonoBehaviour {
	
	public bool animateDone = false;

	public int gameScore;

	public GameObject bonusBestSprite;

	public UILabel animateScore;
	public UILabel displayScore;
	public UILabel bestScore;

	public GameObject skipButton; 

	/// <summary>
	/// The do skip score animation bool.
	/// </summary>
	private bool doSkipScoreAnim = false;
	
	public static GameUIManager I = null;
	
	/// <summary>
	/// OnEnable this instance.
	/// </summary>
	void OnEnable() {
		I = this; 
	}
	
	void Start () {
		
		bestScore.text = PlayerPrefs.GetInt("highscore").ToString();
		
		gameScore = 0;
		displayScore.text = "0";

		bonusBestSprite.SetActive(false);

		skipButton.SetActive(false);

	}
	
	
	public bool IsNewHighScore() {
		return PlayerPrefs.GetInt ("highscore") < gameScore;
	}


	/// <summary>
	/// Ends a running AnimateNumber loop at its next pass and hides the skip button.
	/// </summary>
	public void BreakScoreAnimation() {
		skipButton.SetActive(false);
		doSkipScoreAnim = true;
	}
	
	public void UpdateNewHighScore(int amount) {
		bonusBestSprite.SetActive(true);
		PlayerPrefs.SetInt("highscore", amount);
	}


	public void UpdateScore(int amount) {
		gameScore += amount;
		displayScore.text = gameScore.ToString();
	}
		
	public IEnumerator AnimateNumber(int start, int end) {
		animateDone = false;
		
		animateScore.text = start.ToString();
		
		skipButton.SetActive(true);
		
		int tempStart = start;
		
		while(true) {
			
			// Each pass moves one unit toward end and then waits 25 ms, so counting from 0 to 40
			// takes 40 passes, about one second.
			if(tempStart < end)	{
				tempStart++;
			}
			else {
				tempStart--;
			}
			
			animateScore.text = tempStart.ToString();
			
			// A skip stops the count early; the label is still forced to end below, and
			// animateDone is set either way.
			if(tempStart == end || doSkipScoreAnim)	{
				break;
			}
			
			yield return new WaitForSeconds(0.025f);
		}
		
		skipButton.SetActive(false);
		
		animateScore.text = end.ToString();	//	Make sure it gets set to correct value
		
		animateDone = true;
	}
	
}
