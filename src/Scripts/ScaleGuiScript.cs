/*
 * Rescales a GUITexture or GUIText in proportion to screen height. Start records the authored
 * inset, or the font size and offset. Update reapplies them multiplied by Screen.height * 0.001
 * whenever the stored pixel count differs from the screen's. A GUITexture takes precedence when
 * both components are present.
 */
using System;
using UnityEngine;

[Serializable]
public class ScaleGuiScript : MonoBehaviour {
	float  pixelWidth;
	float  pixelHeight;
	float  positionX;
	float  positionY;
	float  textSize;
	float  textX;
	float  textY;
	float  screenResolution;
	float  guiHeightRatio;
	void  Start () {
		if ( gameObject.GetComponent<GUITexture>() ) {
			pixelWidth = gameObject.GetComponent<GUITexture>().pixelInset.width;
			pixelHeight = gameObject.GetComponent<GUITexture>().pixelInset.height;
			positionX = gameObject.GetComponent<GUITexture>().pixelInset.x;
			positionY = gameObject.GetComponent<GUITexture>().pixelInset.y;
		}
		else if ( gameObject.GetComponent<GUIText>() ) {
			textSize = gameObject.GetComponent<GUIText>().fontSize;
			textX = gameObject.GetComponent<GUIText>().pixelOffset.x;
			textY = gameObject.GetComponent<GUIText>().pixelOffset.y;
		}
		// Zero makes the first Update rescale.
		screenResolution = 0;
	}
	
	void  Update () {
		if ( screenResolution != Screen.width * Screen.height ) {
			// At 1080 pixels high the ratio is 1.08, so a 200-pixel-wide inset becomes 216.
			// Scaling always starts from the recorded originals, so repeated passes do not
			// compound.
			guiHeightRatio = Screen.height * 0.001f;
			if ( gameObject.GetComponent<GUITexture>() ) {
				Rect inset = gameObject.GetComponent<GUITexture>().pixelInset;
				inset.width = pixelWidth * guiHeightRatio;
				gameObject.GetComponent<GUITexture>().pixelInset = inset;
				inset = gameObject.GetComponent<GUITexture>().pixelInset;
				inset.height = pixelHeight * guiHeightRatio;
				gameObject.GetComponent<GUITexture>().pixelInset = inset;
				inset = gameObject.GetComponent<GUITexture>().pixelInset;
				inset.x = positionX * guiHeightRatio;
				gameObject.GetComponent<GUITexture>().pixelInset = inset;
				inset = gameObject.GetComponent<GUITexture>().pixelInset;
				inset.y = positionY * guiHeightRatio;
				gameObject.GetComponent<GUITexture>().pixelInset = inset;
				screenResolution = Screen.width * Screen.height;
			}
			else if ( gameObject.GetComponent<GUIText>() ) {
				// The cast truncates, so a size of 15 at ratio 1.08 gives 16.
				gameObject.GetComponent<GUIText>().fontSize = (int)(textSize * guiHeightRatio);
				Vector2 offset = gameObject.GetComponent<GUIText>().pixelOffset;
				offset.x = textX * guiHeightRatio;
				gameObject.GetComponent<GUIText>().pixelOffset = offset;
				offset = gameObject.GetComponent<GUIText>().pixelOffset;
				offset.y = textY * guiHeightRatio;
				gameObject.GetComponent<GUIText>().pixelOffset = offset;
			}
		}
	}
}
