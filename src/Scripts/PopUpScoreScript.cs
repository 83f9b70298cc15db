/*
 * Shows a floating score label built from GameScript.popUpScoreValue and GameScript.combo at
 * creation. It then fades and rises each frame until it destroys itself after lifeSpan seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class PopUpScoreScript : MonoBehaviour {
	public  int popUpScoreValue;
	public int combo;
	public  TextMesh gameObjectText;
	public  float lifeSpan =  3 ;
	void  Start () {
		popUpScoreValue = GameScript.popUpScoreValue;
		combo = GameScript.combo;
		if ( combo <= 1 ) {
			if ( GameScript.popUpScoreValue >= 10  ) gameObjectText.text = "PERFECT +" + popUpScoreValue.ToString();
			else if ( GameScript.popUpScoreValue < 10  && GameScript.popUpScoreValue > 0 ) gameObjectText.text = "+" + popUpScoreValue.ToString();
			else if ( GameScript.popUpScoreValue < 0  ) gameObjectText.text = "YUCK!";
		}
		else if ( combo >= 2  ) {
			if ( GameScript.popUpScoreValue >= 10  ) {
				gameObjectText.text = "PERFECT +" + popUpScoreValue.ToString() + " (x " + combo.ToString() + ")";
				GameScript.score += popUpScoreValue * combo;
			}
			else if ( GameScript.popUpScoreValue < 10 && GameScript.popUpScoreValue > 0 ) {
				gameObjectText.text = "+" + popUpScoreValue.ToString() + " (x " + combo.ToString() + ")";
				GameScript.score += popUpScoreValue * combo;
			}
		}
	}
	
	void  Update () {
		FadeOutDestroy();
	}
	
	public virtual void FadeOutDestroy () {
		// Alpha falls by 1 per second and the label rises 0.5 units per second.
		lifeSpan -= Time.deltaTime;
		Color textColor = gameObjectText.color;
		textColor.a = gameObjectText.color.a - Time.deltaTime/1;
		gameObjectText.color = textColor;
		Vector3 textPosition = gameObjectText.transform.position;
		textPosition.y = gameObjectText.transform.position.y + Time.deltaTime/2;
		gameObjectText.transform.position = textPosition;
		if ( lifeSpan <= 0 ) Destroy(gameObject);
	}
}
