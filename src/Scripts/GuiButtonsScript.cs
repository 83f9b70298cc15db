/*
 * Button handlers that set the shared GameScript.gameStatus string to a menu state and reset the
 * run's values held in GameScript's static fields; one opens a mail link and one shows the
 * platform leaderboard.
 */
using System;
using UnityEngine;

[Serializable]
public class GuiButtonsScript : MonoBehaviour
{
    public void PlayGame()
    {
        GameScript.gameStatus = "Running";
        ClearGameData();
    }

    public void HowToPlay()
    {
        GameScript.gameStatus = "Instructions";
        ClearGameData();
    }

    public void ReturnToMenu()
    {
        GameScript.gameStatus = "Main Menu";
        ClearGameData();
    }

    public void EmailSuggestion()
    {
        Application.OpenURL("mailto:feedback@studio.example?subject=Feedback(BBQDAD)");
    }

    public void ShowAppleHighscores()
    {
        Social.ShowLeaderboardUI();
    }

    /// <summary>
    /// Gas goes back to 100 while score and both combo counters return to zero.
    /// </summary>
    public void ClearGameData()
    {
        GameScript.gasLevel = 100;
        GameScript.score = 0;
        GameScript.combo = 0;
        GameScript.highestCombo = 0;
    }
}
