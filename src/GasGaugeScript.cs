/*
 * Rotates the gauge needle to follow GameScript.gasLevel each frame. While the game is running
 * with gas below warnAt, it pulses the gauge's x and z scale back and forth between minSize and
 * maxSize.
 */
using UnityEngine;

[System.Serializable]
public class GasGaugeScript : MonoBehaviour {
	
	public GameObject needle;
	public float needlePosition;
	private int flip;
	private float scale;
	private float gasLevel;
	public float maxSize = 0.2853f;
	public float minSize = 0.0853f;
	public float pulseSpeed;
	public float warnAt;
	public GameObject gauge;
	
	// Use this for initialization
	public virtual void Start () {
		scale = gameObject.transform.localScale.x;
		pulseSpeed *= 0.1f;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		gasLevel = GameScript.gasLevel; //0-100
		//reformat gas level to needle position
		needlePosition = (gasLevel * 2.3f + 155);
		gameObject.transform.rotation = Quaternion.Euler(-needlePosition, -90, 90);
		PulseGasMeter();
	}
	
	public virtual void PulseGasMeter(){
		if(gasLevel < warnAt && GameScript.gameStatus == "Running") {
			
			if(flip == 1) {			
				scale +=  Time.deltaTime * pulseSpeed;
			} else {	
				scale = scale - Time.deltaTime * pulseSpeed;
			}			
		} else {
			// Outside the warning state the scale snaps to 0.1853, the midpoint of the default
			// minSize and maxSize.
			scale = 0.1853f;
		}
		
		if(scale >= maxSize){
			flip = 0; 
		} else if (scale <= minSize){
			flip =1;
		}
		Vector3 gaugeScale = gauge.transform.localScale;
		gaugeScale.x = scale;
		gaugeScale.z = scale;
		gauge.transform.localScale = gaugeScale;
	}
	public virtual void Main () 
	{	
	}
}
