/*
 * Drives one bacon item on the grill. It remembers the slot it was spawned into and cooks over
 * time by swapping textures and a doneness label. On click it marks its slot as Selected and
 * publishes its type and doneness through GameScript's static fields. GameScript scores that
 * selection once an order is set, then sets selectedMeatType to Remove. At that point the selected
 * item destroys itself and lowers the grill count.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent (typeof (AudioSource))]
public class BaconScript : MonoBehaviour {

    public Texture2D raw;
    public Texture2D done;
    public Texture2D burnt;
    private string foodPos;
    private float cookingTimer;
    private string meatValue;
    private bool currentMeatSelected;
    public GameObject spatula;
	
	public virtual void OnMouseOver () {

        //pick the food up with the lift if its not already pikcked up or being cooked by another lift
        if (Input.GetMouseButtonDown (0)) {
	
			// Selection succeeds only when this item's slot is occupied and no other slot is
			// already Selected, so at most one item is picked at a time.
			if (foodPos == "One" && GameScript.posOne == "Not Free" && GameScript.posTwo != "Selected" 
			&& GameScript.posThree != "Selected" && GameScript.posFour != "Selected") {
				currentMeatSelected = true;
				GameScript.posOne = "Selected";
				SendSelectedMeatData ();
			} else 
			
			if (foodPos == "Two" && GameScript.posOne != "Selected" && GameScript.posTwo == "Not Free" 
			&& GameScript.posThree != "Selected" && GameScript.posFour != "Selected") {
				currentMeatSelected = true;
				GameScript.posTwo = "Selected";
				SendSelectedMeatData ();
			} else 
			
			if (foodPos == "Three" && GameScript.posOne != "Selected" && GameScript.posTwo != "Selected" 
			&& GameScript.posThree == "Not Free" && GameScript.posFour != "Selected") {
				currentMeatSelected = true;
				GameScript.posThree = "Selected";
				SendSelectedMeatData ();
			} else 
			
			if (foodPos == "Four" && GameScript.posOne != "Selected" && GameScript.posTwo != "Selected" 
			&& GameScript.posThree != "Selected" && GameScript.posFour == "Not Free") {
				currentMeatSelected = true;
				GameScript.posFour = "Selected";
				SendSelectedMeatData ();
			}
		}
	}
	
	public virtual void SendSelectedMeatData (){
		
		GameScript.selectedMeatType = "Bacon";
		GameScript.selectedMeatValue = meatValue;
	}
	
	public virtual void Start () {
        // Takes the slot that AddFoodScript just claimed, which ties this instance to that slot
        // for every later selection check.
        foodPos = GameScript.lastPosFilled;
    }
	
	// Update is called once per frame
	public virtual void Update () {

        if(currentMeatSelected == true) {
            //show spatula when food is selcted to be put on
            spatula.SetActive(true);
        }
        else {
            //hide spatula
            spatula.SetActive(false);
        }

		// This also clears every item when the game goes to Instructions or Game Over, which keeps
		// itemsOnBbq matched to the items on screen.
		if ((currentMeatSelected == true && GameScript.selectedMeatType == "Remove") 
		|| GameScript.gameStatus == "Instructions" || GameScript.gameStatus == "Game Over") {
			GameScript.selectedMeatType = "None";
			GameScript.itemsOnBbq--;
			Destroy (gameObject);
		}

        if (GameScript.gameStatus == "Running" && currentMeatSelected == false) {

            // Cooking pauses while the item is selected. For example, at 3.4 seconds the item
            // shows the done texture and reports Cooked.
            cookingTimer += Time.deltaTime;

            if (cookingTimer <= 2) {
                GetComponent<Renderer>().material.mainTexture = raw;
                meatValue = "Raw";
            }

            if (cookingTimer > 2 && cookingTimer < 5) {
                GetComponent<Renderer>().material.mainTexture = done;
                meatValue = "Cooked";
            }

            if (cookingTimer > 5) {
                GetComponent<Renderer>().material.mainTexture = burnt;
                meatValue = "Burnt";
            }
           
        }
    }
	public virtual void Main () 
	{ 
	}
}
