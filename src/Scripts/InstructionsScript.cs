/*
 * A left click while the pointer is over this object sets GameScript.gameStatus to
 * "Instructions2".
 */
using System;
using UnityEngine;

[Serializable]
public class InstructionsScript : MonoBehaviour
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
            GameScript.gameStatus = "Instructions2";
        }
    }
}
