/*
 * Handles one steak on a grill spot, cooking it through eight doneness stages from "Raw" to
 * "Burnt", each with its own texture and value string. Clicking it during play marks its spot
 * "Selected" in GameScript and publishes "Steak" and its current doneness there. Its spot is taken
 * from GameScript.lastPosFilled at Start. Cooking pauses while the steak is selected, and it
 * destroys itself on a "Remove" command or when the game shows Instructions or Game Over.
 */
using System;
using UnityEngine;

[RequireComponent (typeof(AudioSource))]
[Serializable]
public class SteakScript : MonoBehaviour {
	public  Texture2D raw;
	public Texture2D rare;
	public  Texture2D mediumRare;
	public  Texture2D medium;
	public  Texture2D mediumWellDone;
	public  Texture2D wellDone;
	public  Texture2D overDone;
	public  Texture2D burnt;
	string foodPos;
	float  cookingTimer;
	string meatValue;
	bool  currentMeatSelected;
	public  GameObject spatula;
	
	public virtual void OnMouseOver () {
		// Unlike the patty and sausage scripts, a steak click counts only while the game is
		// "Running".
		if ( Input.GetMouseButtonDown(0) && GameScript.gameStatus == "Running" ) {
			if ( foodPos == "One" && GameScript.posOne == "Not Free" && GameScript.posTwo != "Selected" && GameScript.posThree != "Selected" && GameScript.posFour != "Selected" ) {
				currentMeatSelected = true;
				GameScript.posOne =  "Selected" ;
				SendSelectedMeatData();
			}
			else if ( foodPos == "Two" && GameScript.posOne != "Selected" && GameScript.posTwo == "Not Free" && GameScript.posThree != "Selected" && GameScript.posFour != "Selected" ) {
				currentMeatSelected = true;
				GameScript.posTwo =  "Selected" ;
				SendSelectedMeatData();
			}
			else if ( foodPos == "Three" && GameScript.posOne != "Selected" && GameScript.posTwo != "Selected" && GameScript.posThree == "Not Free" && GameScript.posFour != "Selected" ) {
				currentMeatSelected = true;
				GameScript.posThree =  "Selected" ;
				SendSelectedMeatData();
			}
			else if ( foodPos == "Four" && GameScript.posOne != "Selected" && GameScript.posTwo != "Selected" && GameScript.posThree != "Selected" && GameScript.posFour == "Not Free" ) {
				currentMeatSelected = true;
				GameScript.posFour =  "Selected" ;
				SendSelectedMeatData();
			}
		}
	}
	
	public virtual void SendSelectedMeatData () {
		GameScript.selectedMeatType =  "Steak" ;
		GameScript.selectedMeatValue = meatValue;
	}
	
	public virtual void Start () {
		foodPos = GameScript.lastPosFilled;
	}
	
	public virtual void Update () {
		if ( currentMeatSelected ) spatula.SetActive( true);
		else spatula.SetActive( false);	
		// Precedence groups this as (selected and "Remove") or leaving play. All steaks are
		// therefore cleared when the game ends, each lowering itemsOnBbq once.
		if ( currentMeatSelected && GameScript.selectedMeatType == "Remove" || (GameScript.gameStatus == "Instructions" || GameScript.gameStatus == "Game Over") ) {
			GameScript.selectedMeatType = "None";
			GameScript.itemsOnBbq--;
			Destroy(gameObject);
		}
		
		if ( GameScript.gameStatus == "Running" && !currentMeatSelected ) {
			cookingTimer +=  Time.deltaTime;
			// Stage windows in seconds are: up to 3 raw, 3 to 6 rare, 6 to 9 medium rare, 9 to 12
			// medium, 12 to 14 medium well done, 14 to 16 well done, 16 to 18 over done, and
			// beyond 18 burnt. Bounds are strict, so at exactly 6.0 no branch runs and the
			// previous stage remains. A timer of 10.5 gives "Medium".
			if ( cookingTimer <= 3 ) {
				GetComponent<Renderer>().material.mainTexture =  raw;
				meatValue = "Raw";
			}				
			if ( cookingTimer > 3  && cookingTimer < 6 ) {
				GetComponent<Renderer>().material.mainTexture =  rare;
				meatValue = "Rare";
			}			
			if ( cookingTimer > 6 && cookingTimer < 9  ) {
				GetComponent<Renderer>().material.mainTexture =  mediumRare;
				meatValue = "Medium Rare";	
			}	
			if ( cookingTimer > 9 && cookingTimer < 12  ) {
				GetComponent<Renderer>().material.mainTexture =  medium;
				meatValue = "Medium";
			}	
			if ( cookingTimer > 12 && cookingTimer < 14  ) {
				GetComponent<Renderer>().material.mainTexture =  mediumWellDone;
				meatValue = "Medium Well Done";
			}
			if ( cookingTimer > 14 && cookingTimer < 16  ) {
				GetComponent<Renderer>().material.mainTexture =  wellDone;
				meatValue = "Well Done";
			}	
			if ( cookingTimer > 16 && cookingTimer < 18 ) {
				GetComponent<Renderer>().material.mainTexture =  overDone;
				meatValue = "Over Done";
			}		
			if ( cookingTimer > 18 ) {
				GetComponent<Renderer>().material.mainTexture =  burnt;
				meatValue = "Burnt";
			}
		}
	}
}
