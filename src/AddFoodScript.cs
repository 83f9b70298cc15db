/*
 * Spawns a copy of the food prefab onto the grill when this object is clicked during a running
 * game. Each spawn fills the first free slot of four fixed positions and records the slot in
 * GameScript's shared static fields.
 */
using UnityEngine;

[System.Serializable]
public class AddFoodScript : MonoBehaviour {

	public GameObject food;
	private float grillPositionX;
	private float grillPositionY;

	public virtual void Start () {
		
	}
	
	public virtual void Update () {
	
	}

	public virtual void OnMouseOver () {
		
		// The item cap keeps a free slot for every spawn. lastPosFilled is set before Instantiate
		// because the new food item reads it in its Start to learn which slot it holds.
		if (Input.GetMouseButtonDown (0) && GameScript.gameStatus == "Running" && GameScript.itemsOnBbq < GameScript.maxItemsOnBbq) {
			
			if(GameScript.posOne == "Free") {
				grillPositionX = -4.5f;
				grillPositionY = -3;
				GameScript.posOne = "Not Free";
                GameScript.lastPosFilled = "One";
			}
			else if(GameScript.posTwo == "Free") {
				grillPositionX = -2;
				grillPositionY = -2;
				GameScript.posTwo = "Not Free";
                GameScript.lastPosFilled = "Two";
			}
			else if(GameScript.posThree == "Free") {
				grillPositionX = 2;
				grillPositionY = -3;
				GameScript.posThree = "Not Free";
                GameScript.lastPosFilled = "Three";
			}
			else if(GameScript.posFour == "Free") {
				grillPositionX = 4.5f;
				grillPositionY = -2;
				GameScript.posFour = "Not Free";
                GameScript.lastPosFilled = "Four";
			}
			
			Instantiate (food, new Vector3 (grillPositionX, grillPositionY, -1), food.transform.rotation);
			GameScript.itemsOnBbq++;
		}	
	}

	public virtual void Main () 
	{
	}
}
