/*
 * A left click over this object switches GameScript to "Instructions" and refills the gas level to
 * 100.
 */
using System;
using UnityEngine;

[Serializable]
public class InstructionsButtonScript : MonoBehaviour
{
    public void Start()
    {

    }

    public void Update()
    {

    }

    public void OnMouseOver()
    {
        if (Input.GetMouseButtonDown(0))
        {
            GameScript.gameStatus = "Instructions";
            GameScript.gasLevel = 100;
        }
    }
}
