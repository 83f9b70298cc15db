/*
 * Central game controller whose static fields are the shared state that the food and gauge scripts
 * read and write: status, gas, the four grill slots, item count, score, combo and the current
 * selection. Each frame it shows or hides the menu, instruction, score and end screens to match
 * gameStatus. It drains gas while the game is running and ends the game when gas reaches zero.
 * Food items publish a selection into selectedMeatType and selectedMeatValue. Once
 * selectedOrderType is also nonzero, CalculateScore awards points and sound, frees the Selected
 * slot and sets selectedMeatType to Remove so the food item destroys itself.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent (typeof (AudioSource))]
public class GameScript : MonoBehaviour {

    [System.NonSerialized]
    public static bool showHighscoresButton = false;
    public GameObject highscoreButton;
    public GameObject foodTray;
    public AudioClip positiveA;
    public AudioClip positiveB;
    public AudioClip positiveC;
    public AudioClip negitiveA;
    public AudioClip negitiveB;
    public AudioClip negitiveC;
    public GameObject instructions;
    public GameObject instructions2;
    public GameObject startButton;
    public GameObject scoreScreen;
    public GameObject endGameGui;
    /// <summary>
    /// Counts seconds spent in Game Over. The end-game GUI appears once it passes 3, and it returns
    /// to zero in any other state.
    /// </summary>
    public float endGameGuiTimer = 0.0f;
    [System.NonSerialized]
    public static int highestCombo;
    [System.NonSerialized]
    public static int combo;
    [System.NonSerialized]
    public static int score;
    [System.NonSerialized]
    public static int popUpScoreValue;
    public GameObject popUpTextObject;
    [System.NonSerialized]
    public static float gasLevel;
    [System.NonSerialized]
    public static string gameStatus;
    [System.NonSerialized]
    public static int itemsOnBbq;
    [System.NonSerialized]
    public static int maxItemsOnBbq = 4;
    public int gameSpeed;
    [System.NonSerialized]
    public static string posOne;
    [System.NonSerialized]
    public static string posTwo;
    [System.NonSerialized]
    public static string posThree;
    [System.NonSerialized]
    public static string posFour;
    [System.NonSerialized]
    public static string lastPosFilled;
    [System.NonSerialized]
    public static string selectedMeatType = "None";
    [System.NonSerialized]
    public static string selectedMeatValue = "None";
    public AudioClip badFoodSfx;
    public AudioClip goodFoodSfx;
    public AudioClip perfectFoodSfx;
    /// <summary>
    /// Makes sure the gas hiss is started once per run rather than restarted every frame.
    /// </summary>
    private bool gasOn = false;
    [System.NonSerialized]
    public static int selectedOrderType;

    //Do this once when this program starts
    public virtual void Start() {
        // Unity does not reset static fields when the scene loads, so all shared state is set
        // here.
        score = 0;
        combo = 0;
        highestCombo = 0;
        lastPosFilled = "None";

        posOne = "Free";
        posTwo = "Free";
        posThree = "Free";
        posFour = "Free";

        gasOn = false;
        gasLevel = 100; //Full tank of gas
        gameStatus = "Main Menu"; //Game has not started yet
        endGameGuiTimer = 0.0f;

    }

    //Do this loop over and over again 
    public virtual void Update() {

        // Runs first in the frame, so a combo raised by CalculateScore is recorded on the next
        // frame, before the Game Over branch below sets combo to zero.
        CalculateHighestCombo();

        if (gameStatus == "Main Menu") {
            //show start button
            startButton.SetActive(true);
            // The food tray shows in every state except Main Menu, including Instructions and Game
            // Over.
            foodTray.SetActive(false);
        }
        else {
            //hide start button
            startButton.SetActive(false);
            foodTray.SetActive(true);
        }

        // Each instruction screen matches a different status, so at most one of the two shows at a
        // time.
        if (gameStatus == "Instructions") {
            //show instructions
            instructions.SetActive(true);
        }
        else {
            //hide instructions
            instructions.SetActive(false);
        }

        if (gameStatus == "Instructions2") {
            //show instructions
            instructions2.SetActive(true);
        }
        else {
            //hide instructions
            instructions2.SetActive(false);
        }

        if (showHighscoresButton == true)
        {
            //show highscores button
            highscoreButton.SetActive(true);
        }
        else {
            //hide highscores button
            highscoreButton.SetActive(false);
        }

        if (gameStatus == "Game Over") {
            //show endgame results
            scoreScreen.SetActive(true);
            // While in Game Over the slots are forced back to Free every frame. Food items destroy
            // themselves on this status, so the grill empties.
            endGameGuiTimer += Time.deltaTime;

            //reset grill slots back to free
            posOne = "Free";
            posTwo = "Free";
            posThree = "Free";
            posFour = "Free";

            combo = 0;
        }
        else {
            //hide endgame results
            scoreScreen.SetActive(false);
            endGameGuiTimer = 0.0f;
        }

        // For example, after about three seconds of Game Over the timer passes 3 and the end-game
        // GUI shows beside the score screen.
        if (endGameGuiTimer > 3) {
            //show endgame GUI
            endGameGui.SetActive(true);
        }
        else {
            //hide endgame GUI
            endGameGui.SetActive(false);
        }

        // Scoring runs in every status, so a pending selection with an order is settled even
        // outside Running.
        CalculateScore();

        if (gameStatus == "Running") {

            //Gas level always decreases
            gasLevel -= Time.deltaTime * gameSpeed;

            //Play hissing gas audio
            if (gasOn == false) {
                // This plays the AudioSource's own clip as the gas hiss. Serve sounds use
                // PlayOneShot, so they layer over the hiss without stopping it.
                GetComponent<AudioSource>().Play();
                gasOn = true;
            }
        }
        //If the barbq runs out of gas, the gameover!
        if (gasLevel <= 0) {
            // Clamps the level so the gauge stops at empty. While gasLevel stays at 0, this branch
            // re-applies Game Over every frame.
            gasLevel = 0;
            GetComponent<AudioSource>().Stop();
            gasOn = false;
            gameStatus = "Game Over";
        }
    }

    /// <summary>
    /// Settles one serve from the selected meat type, its doneness and the order number, then
    /// consumes the selection. Every branch that scores also sets combo, plays a clip, sets
    /// popUpScoreValue and spawns a pop-up at the scene origin.
    /// </summary>
    public virtual void CalculateScore() {

        // Nothing happens until both a food item and an order are set. Remove is excluded so a
        // selection that has already been scored is not scored twice.
        if (selectedMeatType != "None" && selectedMeatType != "Remove" && selectedOrderType != 0) {

            if (selectedMeatType == "Steak") {

                // Burnt or raw steak fails whatever the order is.
                if (selectedMeatValue == "Burnt" || selectedMeatValue == "Raw") {
                    //Full burnt or raw security
                    score += 0;
                    combo = 0;
                    GetComponent<AudioSource>().PlayOneShot(negitiveB);
                    popUpScoreValue = -1;
					Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                } else 
				
				if (selectedOrderType == 1) {		// ORDER 1				
                    if (selectedMeatValue == "Rare") {
                        GetComponent<AudioSource>().PlayOneShot(positiveA);
                        combo++;
                        score += 20;
                        popUpScoreValue = 20;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    }
                    if (selectedMeatValue == "Medium Rare") {
                        GetComponent<AudioSource>().PlayOneShot(positiveC);
                        combo++;
                        score += 8;
                        popUpScoreValue = 8;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    }
                    if (selectedMeatValue == "Medium") {
                        GetComponent<AudioSource>().PlayOneShot(positiveB);
                        combo = 0;
                        score += 6;
                        popUpScoreValue = 6;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    }
                    if (selectedMeatValue == "Medium Well Done") {
                        GetComponent<AudioSource>().PlayOneShot(positiveB);
                        combo = 0;
                        score += 4;
                        popUpScoreValue = 4;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    }
                    if (selectedMeatValue == "Well Done") {
                        GetComponent<AudioSource>().PlayOneShot(positiveB);
                        combo = 0;
                        score += 2;
                        popUpScoreValue = 2;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    }

                } else if (selectedOrderType == 2) {	// ORDER 2					
                    if (selectedMeatValue == "Rare") {
                        GetComponent<AudioSource>().PlayOneShot(positiveC);
                        combo++;
                        score += 8;
                        popUpScoreValue = 8;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    }
                    if (selectedMeatValue == "Medium Rare") {
                        GetComponent<AudioSource>().PlayOneShot(positiveA);
                        combo++;
                        score += 20;
                        popUpScoreValue = 20;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    }
                    if (selectedMeatValue == "Medium") {
                        GetComponent<AudioSource>().PlayOneShot(positiveC);
                        combo++;
                        score += 8;
                        popUpScoreValue = 8;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    }
                    if (selectedMeatValue == "Medium Well Done") {
                        GetComponent<AudioSource>().PlayOneShot(positiveB);
                        combo = 0;
                        score += 6;
                        popUpScoreValue = 6;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    }
                    if (selectedMeatValue == "Well Done") {
                        GetComponent<AudioSource>().PlayOneShot(positiveB);
                        combo = 0;
                        score += 4;
                        popUpScoreValue = 4;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    }

                } else if (selectedOrderType == 3) {	// ORDER 3					
                    if (selectedMeatValue == "Rare") {
                        GetComponent<AudioSource>().PlayOneShot(positiveB);
                        combo = 0;
                        score += 6;
                        popUpScoreValue = 6;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    }
                    if (selectedMeatValue == "Medium Rare") {
                        GetComponent<AudioSource>().PlayOneShot(positiveC);
                        combo++;
                        score += 8;
                        popUpScoreValue = 8;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    }
                    if (selectedMeatValue == "Medium") {
                        GetComponent<AudioSource>().PlayOneShot(positiveA);
                        combo++;
                        score += 20;
                        popUpScoreValue = 20;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    }
                    if (selectedMeatValue == "Medium Well Done") {
                        GetComponent<AudioSource>().PlayOneShot(positiveC);
                        combo++;
                        score += 8;
                        popUpScoreValue = 8;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    }
                    if (selectedMeatValue == "Well Done") {
                        GetComponent<AudioSource>().PlayOneShot(positiveB);
                        combo = 0;
                        score += 6;
                        popUpScoreValue = 6;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    }

                } else if (selectedOrderType == 4) {	// ORDER 4					
                    if (selectedMeatValue == "Rare") {
                        GetComponent<AudioSource>().PlayOneShot(positiveB);
                        combo = 0;
                        score += 4;
                        popUpScoreValue = 4;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    }
                    if (selectedMeatValue == "Medium Rare") {
                        GetComponent<AudioSource>().PlayOneShot(positiveB);
                        combo = 0;
                        score += 6;
                        popUpScoreValue = 6;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    }
                    if (selectedMeatValue == "Medium") {
                        GetComponent<AudioSource>().PlayOneShot(positiveC);
                        combo++;
                        score += 8;
                        popUpScoreValue = 8;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    }
                    if (selectedMeatValue == "Medium Well Done") {
                        GetComponent<AudioSource>().PlayOneShot(positiveA);
                        combo++;
                        score += 20;
                        popUpScoreValue = 20;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    }
                    if (selectedMeatValue == "Well Done") {
                        GetComponent<AudioSource>().PlayOneShot(positiveC);
                        combo++;
                        score += 8;
                        popUpScoreValue = 8;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    }

                } else if (selectedOrderType == 5) {	// ORDER 5					
                    if (selectedMeatValue == "Rare") {
                        GetComponent<AudioSource>().PlayOneShot(positiveB);
                        combo = 0;
                        score += 2;
                        popUpScoreValue = 2;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    }
                    if (selectedMeatValue == "Medium Rare") {
                        GetComponent<AudioSource>().PlayOneShot(positiveB);
                        combo = 0;
                        score += 4;
                        popUpScoreValue = 4;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    }
                    if (selectedMeatValue == "Medium") {
                        GetComponent<AudioSource>().PlayOneShot(positiveB);
                        combo = 0;
                        score += 6;
                        popUpScoreValue = 6;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    }
                    if (selectedMeatValue == "Medium Well Done") {
                        GetComponent<AudioSource>().PlayOneShot(positiveC);
                        combo++;
                        score += 8;
                        popUpScoreValue = 8;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    }
                    if (selectedMeatValue == "Well Done") {
                        GetComponent<AudioSource>().PlayOneShot(positiveA);
                        combo++;
                        score += 20;
                        popUpScoreValue = 20;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    }

                } else if (selectedOrderType >= 6) {	// ORDERS 6 TO 8					
                    //Wrong order
                    score += 0;
                    combo = 0;
                    GetComponent<AudioSource>().PlayOneShot(negitiveC);
                    popUpScoreValue = -1;
					Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                } 

            } else if (selectedMeatType == "Paddy") {

                // A patty only counts against order 6; every other order, including the steak
                // orders, fails.
                if (selectedOrderType != 6) {
                    //Egg ups
                    score += 0;
                    combo = 0;
                    GetComponent<AudioSource>().PlayOneShot(negitiveA);
                    popUpScoreValue = -1;
                    Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    
                } else if (selectedOrderType == 6) {
                    // Any patty doneness other than Burnt or Raw scores 15 and raises combo.
                    if (selectedMeatValue == "Burnt" || selectedMeatValue == "Raw") {
                        //Wasted food
                        score += 0;
                        combo = 0;
                        GetComponent<AudioSource>().PlayOneShot(negitiveB);
                        popUpScoreValue = -1;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    } else {
                        //Hot off the grill patty mcmuffin
                        score += 15;
                        combo++;
                        GetComponent<AudioSource>().PlayOneShot(positiveC);
                        popUpScoreValue = 15;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    }
                }

            } else if (selectedMeatType == "Sausages") {

                // Sausages only count against order 7, and any doneness except Burnt or Raw scores
                // 10.
                if (selectedOrderType != 7) {
                    //Wrong order
                    score += 0;
                    combo = 0;
                    GetComponent<AudioSource>().PlayOneShot(negitiveA);
                    popUpScoreValue = -1;
                    Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    
                } else if (selectedOrderType == 7) {
                    if (selectedMeatValue == "Burnt" || selectedMeatValue == "Raw") {
                        //Bangers too charred
                        score += 0;
                        combo = 0;
                        GetComponent<AudioSource>().PlayOneShot(negitiveC);
                        popUpScoreValue = -1;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    } else {
                        //English bangers
                        score += 10;
                        combo++;
                        GetComponent<AudioSource>().PlayOneShot(positiveC);
                        popUpScoreValue = 10;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    }
                }	

            } else if (selectedMeatType == "Bacon") {

                // Bacon only counts against order 8. Of BaconScript's labels, Cooked is the one
                // that reaches the 20-point branch.
                if (selectedOrderType != 8) {
                    //Wrong order
                    score += 0;
                    combo = 0;
                    GetComponent<AudioSource>().PlayOneShot(negitiveB);
                    popUpScoreValue = -1;
                    Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    
                } else if (selectedOrderType == 8) {
                    if (selectedMeatValue == "Burnt" || selectedMeatValue == "Raw") {
                        //Sizzling bacon bars too charred
                        score += 0;
                        combo = 0;
                        GetComponent<AudioSource>().PlayOneShot(negitiveA);
                        popUpScoreValue = -1;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    } else {
                        //Sizzling bacon bars
                        score += 20;
                        combo++;
                        GetComponent<AudioSource>().PlayOneShot(positiveA);
                        popUpScoreValue = 20;
                        Instantiate (popUpTextObject, new Vector3 (0, 0, -2), Quaternion.AngleAxis(0, Vector3.down));
                    }
                }
            }

            // Frees whichever slot was Selected, so AddFoodScript can place new food there;
            // unselected slots keep their state.
            if (posOne == "Selected")
                posOne = "Free";

            if (posTwo == "Selected")
                posTwo = "Free";

            if (posThree == "Selected")
                posThree = "Free";

            if (posFour == "Selected")
                posFour = "Free";

            // Remove tells the selected food item to destroy itself and lower itemsOnBbq. Setting
            // selectedOrderType back to 0 makes the guard above fail until a new order is set.
            selectedMeatType = "Remove";
            selectedMeatValue = "None";
            selectedOrderType = 0;

        }
    }

    /// <summary>
    /// Keeps highestCombo at the largest combo seen. Only Start lowers it, so a combo reset leaves
    /// the peak in place.
    /// </summary>
    public virtual void CalculateHighestCombo() {

        if (combo > highestCombo) {
            highestCombo = combo;            
        }
    }

    public virtual void Main() 
	{
	}
}
