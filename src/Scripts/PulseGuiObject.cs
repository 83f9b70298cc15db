/*
 * Pulses a GUI object's size and rocks its rotation by moving its x scale and its rotation's z
 * component back and forth between bounds that Start sets around their starting values. Each
 * Update steps them by speed times frame time, turns around at a bound, then copies x scale into
 * y.
 */
using System;
using UnityEngine;

[Serializable]
public class PulseGuiObject : MonoBehaviour {
    public float pulseAmount;
    public float pulseSpeed;
    public float rotationAmount;
    public float rotationSpeed;
    
    int scaleFlip = 1;   
    int rotationFlip = 1;
    float maxSize;
    float minSize;
    float maxRot;
    float minRot;
	
    public void Start () {
        // Formatting of Input
        pulseAmount = pulseAmount * 0.01f;
        pulseSpeed = pulseSpeed * 0.01f;
        rotationAmount = rotationAmount * 0.01f;
        rotationSpeed = rotationSpeed * 0.01f;
        // Because the inputs are multiplied by 0.01, a pulseAmount of 10 and a starting x scale of
        // 1 give bounds of 0.9 and 1.1.
        maxSize = gameObject.transform.localScale.x + pulseAmount;
        minSize = gameObject.transform.localScale.x - pulseAmount;
        // These bounds apply to the quaternion's raw z component, not to an angle in degrees.
        maxRot = gameObject.transform.rotation.z + rotationAmount;
        minRot = gameObject.transform.rotation.z - rotationAmount;
    }
	
    public void Update() {
        // Every frame these two variables need to update
        float currentSize = gameObject.transform.localScale.x;
        float currentRot = gameObject.transform.rotation.z;

        // Two if statements that will make the size and rotation pulse
        if (currentSize >= maxSize) {
            scaleFlip = 0;
            } else if (currentSize <= minSize) {
                scaleFlip = 1;
                }

        // The direction flag only changes at a bound, so between bounds the size keeps moving the
        // way it last went; a pulseSpeed of 5 becomes 0.05 units per second.
        if (scaleFlip == 1) {
            Vector3 scale = gameObject.transform.localScale;
            scale.x = gameObject.transform.localScale.x + Time.deltaTime * pulseSpeed;
            gameObject.transform.localScale = scale;
            } else {
                Vector3 scale = gameObject.transform.localScale;
                scale.x = gameObject.transform.localScale.x - Time.deltaTime * pulseSpeed;
                gameObject.transform.localScale = scale;
                }

        if (currentRot >= maxRot) {
            rotationFlip = 0;
            } else if (currentRot <= minRot) {
                rotationFlip = 1;
                }

        if (rotationFlip == 1) {
            Quaternion rotation = gameObject.transform.rotation;
            rotation.z = gameObject.transform.rotation.z + Time.deltaTime * rotationSpeed;
            gameObject.transform.rotation = rotation;
            } else {
                Quaternion rotation = gameObject.transform.rotation;
                rotation.z = gameObject.transform.rotation.z - Time.deltaTime * rotationSpeed;
                gameObject.transform.rotation = rotation;
                }

        // Copying x into y keeps the pulse even on both axes, while z scale is left as it was.
        Vector3 newScale = gameObject.transform.localScale;
        newScale.y = gameObject.transform.localScale.x;
        gameObject.transform.localScale = newScale;
    }
}
