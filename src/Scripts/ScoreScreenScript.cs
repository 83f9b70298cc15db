/*
 * Shows the final result screen each frame from GameScript.score and GameScript.highestCombo. It
 * displays a breakdown line, a total that adds the two, and a message picked from score bands. The
 * total is also sent to the platform leaderboard through Social.ReportScore on every Update.
 * HighScoreCheck logs whether each submission succeeded.
 */
using System;
using UnityEngine;

[Serializable]
public class ScoreScreenScript : MonoBehaviour {
	public   TextMesh subScoreText;
	public   TextMesh totalScoreText;
	public int scoreValue;
	public int highestCombo;
	public  TextMesh messageText;
	public long scoreLong;
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
		scoreValue = GameScript.score;
		highestCombo = GameScript.highestCombo;
		subScoreText.text = scoreValue.ToString() + " + Highest Combo " + highestCombo.ToString();
		totalScoreText.text = "Total: " + (scoreValue + highestCombo).ToString();
		// The total is kept as a long because Social.ReportScore takes a long score.
		scoreLong = scoreValue + highestCombo;
		// The message depends on the score alone, not the total. Bands are tested in rising order,
		// so the first bound above the score wins. For example, a score of 1300 with combo 5 shows
		// a total of 1305 and "Better.. Better..".
		if ( scoreValue < 100  ) messageText.text = "Oh come on, your not even trying!";
		else if ( scoreValue < 250  ) messageText.text = "Well.. it's something..";
		else if ( scoreValue < 500  ) messageText.text = "Not... bad... but... try again.";
		else if ( scoreValue < 750  ) messageText.text = "Not as bad as some people...";
		else if ( scoreValue < 1000  ) messageText.text = "Below the average..";
		else if ( scoreValue < 1250  ) messageText.text = "Average.. be better! Try again!";
		else if ( scoreValue < 1500  ) messageText.text = "Better.. Better..";
		else if ( scoreValue < 1750  ) messageText.text = "Good, Better, Best.";
		else if ( scoreValue < 2000  ) messageText.text = "Nice!";
		else if ( scoreValue < 2250  ) messageText.text = "Getter better!";
		else if ( scoreValue < 2500  ) messageText.text = "Give this man a medal.";
		else if ( scoreValue < 2750  ) messageText.text = "Be proud of this score!";
		else if ( scoreValue < 3000  ) messageText.text = "Great!";
		else if ( scoreValue < 3250  ) messageText.text = "Super Average Dad";
		else if ( scoreValue < 3500  ) messageText.text = "Super Dad";
		else if ( scoreValue < 4000  ) messageText.text = "DAD OF THE YEAR";
		else if ( scoreValue < 4250  ) messageText.text = "M-M-M-MASTER";
		else if ( scoreValue < 4500  ) messageText.text = "LEGENDARY";
		else if ( scoreValue < 4750  ) messageText.text = "UNBELIEVABLE";
		else if ( scoreValue < 5000  ) messageText.text = "MASTER CHEF";
		else if ( scoreValue < 5250  ) messageText.text = "IRON COOK";
		else if ( scoreValue < 5500  ) messageText.text = "STEEL COOK";
		else if ( scoreValue < 5750  ) messageText.text = "DIAMOND COOK";
		else if ( scoreValue < 6000  ) messageText.text = "...whoa";
		else if ( scoreValue >= 6000  ) messageText.text = "This.. is a high score.";
		Social.ReportScore(scoreLong, "bbqdad.highscore", HighScoreCheck);
	}
	
	/// <summary>
	/// Callback handed to ReportScore. It is static, so it touches no instance state.
	/// </summary>
	public static void  HighScoreCheck (bool result) {
		if ( result ) Debug.Log( "score submission successful" );
		else Debug.Log( "score submission failed" );
	}
}
