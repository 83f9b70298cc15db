/*
 * Runs one order slip. While the game is "Running", a countdown draws a random order from types 1
 * to 8. It then writes the slip's text lines, plays the order's voice clip and slides the slip
 * down into view. Clicking the slip while some meat is selected hands its orderType to
 * GameScript.selectedOrderType and resets it. Start, Update and OnMouseOver share orderStatus,
 * activeOrder and orderTimer, and OrderSlipPosition moves the slip every frame toward the height
 * activeOrder picks.
 */
using System;
using UnityEngine;

[RequireComponent (typeof(AudioSource))]
[Serializable]
public class OrderSlipScript : MonoBehaviour {
	public AudioClip baconOrder;
	public AudioClip sausagesOrder;
	public AudioClip paddyOrder;
	public AudioClip steakRareOrder;
	public AudioClip steakMediumRareOrder;
	public AudioClip steakMediumOrder;
	public AudioClip steakMediumWellDoneOrder;
	public AudioClip steakWellDone;
	public  string orderLevel;
	public  string orderStatus;
	/// <summary>
	/// World y heights the slip moves between. It travels at 3 units per second and stops only once
	/// past the target, so it can overshoot by one frame's step.
	/// </summary>
	float  activePosition = 4.04f;
	float  inactivePosition = 5.85f;
	public  bool activeOrder;
	float  orderTimer;
	public  float orderTime;
	public AudioClip newOrderSound;
	public   TextMesh textLineA;
	public   TextMesh textLineB;
	/// <summary>
	/// Random.Range on ints excludes its upper bound, so the drawn types run 1 to 8, matching the
	/// cases in OrderSlipText.
	/// </summary>
	int  numberOfOrderTypes = 9;
	int  orderType;
	
	public virtual void OnMouseOver () {
		// A click counts only while some meat is selected. The slip then returns to unset and its
		// full countdown restarts.
		if ( Input.GetMouseButtonDown(0) && GameScript.selectedMeatType != "None" ) {
			GameScript.selectedOrderType = orderType;
			orderStatus = "Unset Order";
			activeOrder = false;
			orderTimer = orderTime;
		}
	}
	
	public virtual void Start () {
		orderStatus = "Unset Order";
		orderTimer = orderTime;
	}
	
	public virtual void Update () {
		if ( GameScript.gameStatus == "Running" ) {
			orderTimer -=  Time.deltaTime;
			// A new order is drawn only from the unset state, so an active or completed slip keeps
			// its order until it is reset.
			if ( orderStatus == "Unset Order" &&  orderTimer < 0  ) {
				orderType = UnityEngine.Random.Range( 1, numberOfOrderTypes );
				orderStatus = "Order" ;
				OrderSlipText();
				activeOrder = true;
				GetComponent<AudioSource>().PlayOneShot(newOrderSound);
			}
			// The timer is refilled every frame while the status is "Complete", so a new countdown
			// only progresses once the status changes.
			if ( orderStatus == "Complete" ) {
				orderTimer = orderTime;
				activeOrder = false;
			}
		}
		else {
			orderStatus = "Unset Order" ;
			activeOrder = false;
			orderTimer = orderTime;
		}
		OrderSlipPosition();
	}
	
	public virtual void OrderSlipPosition () {
		if ( activeOrder )  {
			if ( ( gameObject.transform.position.y > activePosition ) )  {
				Vector3 position = gameObject.transform.position;
				position.y = gameObject.transform.position.y - ( Time.deltaTime*3 );
				gameObject.transform.position = position;
			}
		}
		if ( !activeOrder )  {
			if ( ( gameObject.transform.position.y < inactivePosition ) ) {
				Vector3 position = gameObject.transform.position;
				position.y = gameObject.transform.position.y + ( Time.deltaTime*3 );
				gameObject.transform.position = position;
			}
		}
	}
	
	public virtual void OrderSlipText () {
		if ( orderType == 1 ) {
			textLineA.text = "Steak" ;
			textLineB.text = "Rare" ;
			GetComponent<AudioSource>().PlayOneShot(steakRareOrder);
		}
		if ( orderType == 2 ) {
			textLineA.text = "Steak" ;
			textLineB.text = "Medium \n Rare" ;
			GetComponent<AudioSource>().PlayOneShot(steakMediumRareOrder);
		}
		if ( orderType == 3 ) {
			textLineA.text = "Steak" ;
			textLineB.text = "Medium" ;
			GetComponent<AudioSource>().PlayOneShot(steakMediumOrder);
		}
		if ( orderType == 4 ) {
			textLineA.text = "Steak" ;
			textLineB.text = "Medium \n Well Done" ;
			GetComponent<AudioSource>().PlayOneShot(steakMediumWellDoneOrder);
		}
		if ( orderType == 5 ) {
			textLineA.text = "Steak" ;
			textLineB.text = "Well Done" ;
			GetComponent<AudioSource>().PlayOneShot(steakWellDone);
		}
		if ( orderType == 6 ) {
			textLineA.text = "Burger \n Paddy" ;
			textLineB.text = string.Empty;
			GetComponent<AudioSource>().PlayOneShot(paddyOrder);
		}
		if ( orderType == 7 ) {
			textLineA.text = "Sausages" ;
			textLineB.text = string.Empty;
			GetComponent<AudioSource>().PlayOneShot(sausagesOrder);
		}
		if ( orderType == 8 ) {
			textLineA.text = "Bacon" ;
			textLineB.text = string.Empty;
			GetComponent<AudioSource>().PlayOneShot(baconOrder);
		}					
	}
}
