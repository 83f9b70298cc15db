/*
 * Handles one burger patty on a grill spot. It cooks over time, switching texture and its "Raw",
 * "Cooked" or "Burnt" value. A click selects it, marks its spot "Selected" in GameScript and
 * publishes its type and value there. Its spot name is copied from GameScript.lastPosFilled in
 * Start, so that field must name this spot before Start runs. Cooking pauses while the patty is
 * selected.
 */
using System;
using UnityEngine;

[RequireComponent (typeof(AudioSource))]
[Serializable]
public class PaddyScript : MonoBehaviour {
	public  Texture2D raw;
	public  Texture2D done;
	public  Texture2D burnt;
	string foodPos;
	float  cookingTimer;
	string meatValue;
	bool  currentMeatSelected;
	public  GameObject spatula;
	
	public virtual void OnMouseOver () {
		if ( Input.GetMouseButtonDown(0) ) {
			// Selection needs this spot to hold food ("Not Free") and no other spot to be
			// "Selected", so at most one item is selected at a time.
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
	
	/// <summary>
	/// Publishes the value from the last cooking update, which is null if no cooking frame has run
	/// yet.
	/// </summary>
	public virtual void SendSelectedMeatData () {
		GameScript.selectedMeatType =  "Paddy" ;
		GameScript.selectedMeatValue = meatValue;
	}
	
	public virtual void Start () {
		foodPos = GameScript.lastPosFilled;
	}
	
	public virtual void Update () {
		if ( currentMeatSelected ) spatula.SetActive( true);
		else spatula.SetActive( false);	
		// && binds tighter than ||, so the patty is destroyed either when it is selected and told
		// to "Remove", or on the Instructions or Game Over screens. Each destruction lowers
		// itemsOnBbq by one.
		if ( currentMeatSelected && GameScript.selectedMeatType == "Remove" || (GameScript.gameStatus == "Instructions" || GameScript.gameStatus == "Game Over") ) {
			GameScript.selectedMeatType = "None";
			GameScript.itemsOnBbq--;
			Destroy(gameObject);
		}
		
		if ( GameScript.gameStatus == "Running" && !currentMeatSelected ) {
			cookingTimer +=  Time.deltaTime;
			// Stages are: up to 3 s raw, 4 to 7 s cooked, and over 7 s burnt. Between 3 and 4 s no
			// branch matches, so the raw texture and value stay.
			if ( cookingTimer <= 3 ) {
				GetComponent<Renderer>().material.mainTexture =  raw;
				meatValue = "Raw";
			}			
			if ( cookingTimer > 4  && cookingTimer < 7 ) {
				GetComponent<Renderer>().material.mainTexture =  done;
				meatValue = "Cooked";
			}		
			if ( cookingTimer > 7 ) {
				GetComponent<Renderer>().material.mainTexture =  burnt;
				meatValue = "Burnt";
			}
		}
	}
}
