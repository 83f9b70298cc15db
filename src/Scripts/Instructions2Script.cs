/*
 * A left click over this object sets GameScript to "Main Menu" and zeroes the score.
 */
using System;
using UnityEngine;

[Serializable]
public class Instructions2Script : MonoBehaviour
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
            GameScript.gameStatus = "Main Menu";
            GameScript.score = 0;
        }
    }
}
