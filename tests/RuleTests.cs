/*
 * Each test sets GameScript's shared static state directly, runs one game method, then checks
 * score, combo and the pop-up value. Serve feeds a food, doneness and order into CalculateScore,
 * and the pop-up and score-screen tests drive their scripts the same way. Because the state is
 * static and shared, every case resets score first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules the game rests on: scoring, the combo bonus and the score screen's ratings.
public class RuleTests : GameTest
{
    /// <summary>
    /// Resets score and pop-up value before scoring, so each assertion sees only this serve's
    /// points.
    /// </summary>
    GameScript Serve(string food, string doneness, int order, int combo)
    {
        GameScript game = Find("Game").GetComponent<GameScript>();
        GameScript.score = 0;
        GameScript.combo = combo;
        GameScript.popUpScoreValue = 0;
        GameScript.selectedMeatType = food;
        GameScript.selectedMeatValue = doneness;
        GameScript.selectedOrderType = order;
        game.CalculateScore();
        return game;
    }

    [Fact]
    public void SteakScoresByDonenessForEachSteakOrder()
    {
        Start();
        string[] doneness = { "Rare", "Medium Rare", "Medium", "Medium Well Done", "Well Done" };
        // Row is the order, column the doneness: a match gives 20 and each step away gives less,
        // e.g. order 2 with Rare gives 8.
        int[,] points = { { 20, 8, 6, 4, 2 }, { 8, 20, 8, 6, 4 }, { 6, 8, 20, 8, 6 }, { 4, 6, 8, 20, 8 }, { 2, 4, 6, 8, 20 } };
        for (int order = 1; order <= 5; order++)
        {
            for (int i = 0; i < doneness.Length; i++)
            {
                Serve("Steak", doneness[i], order, 1);
                Assert.Equal(points[order - 1, i], GameScript.score);
                // A serve worth 8 or more lifts combo from 1 to 2, while 6 or less drops it to 0.
                Assert.Equal(points[order - 1, i] >= 8 ? 2 : 0, GameScript.combo);
            }
        }
        // After a serve the selected food is set to "Remove".
        Assert.Equal("Remove", GameScript.selectedMeatType);
        foreach ((string value, int order) in new[] { ("Raw", 1), ("Burnt", 5), ("Rare", 6), ("Rare", 7), ("Medium", 8) })
        {
            Serve("Steak", value, order, 1);
            // Raw or Burnt steak, or a steak sent to orders 6 to 8, scores nothing, clears the
            // combo and sets the pop-up to -1.
            Assert.Equal((0, 0, -1), (GameScript.score, GameScript.combo, GameScript.popUpScoreValue));
        }
    }

    [Fact]
    public void PaddySausagesAndBaconScoreOnlyForTheirOwnOrder()
    {
        Start();
        foreach ((string food, int order, int points) in new[] { ("Paddy", 6, 15), ("Sausages", 7, 10), ("Bacon", 8, 20) })
        {
            Serve(food, "Cooked", order, 1);
            Assert.Equal((points, 2), (GameScript.score, GameScript.combo));
            // The wrong order for Bacon wraps round to 1, and the others use the next order.
            foreach ((string value, int wrongOrder) in new[] { ("Cooked", order == 8 ? 1 : order + 1), ("Raw", order), ("Burnt", order) })
            {
                Serve(food, value, wrongOrder, 1);
                Assert.Equal((0, 0, -1), (GameScript.score, GameScript.combo, GameScript.popUpScoreValue));
            }
        }
        Assert.Contains("Game plays negitiveA", output.ToString());
    }

    [Fact]
    public void PopUpAddsTheComboBonusFromACombosOfTwo()
    {
        Start();
        GameObject popUp = Find("Game").GetComponent<GameScript>().popUpTextObject;
        // The bonus is value times combo only from a combo of 2, e.g. 20 at combo 3 adds 60 and
        // shows "(x 3)".
        foreach ((int value, int combo, string text, int bonus) in new[] { (20, 1, "PERFECT +20", 0), (8, 1, "+8", 0), (-1, 0, "YUCK!", 0), (20, 3, "PERFECT +20 (x 3)", 60), (8, 2, "+8 (x 2)", 16) })
        {
            GameScript.score = 0;
            GameScript.popUpScoreValue = value;
            GameScript.combo = combo;
            GameObject shown = Object.Instantiate(popUp, new Vector3(0, 0, -2), new Quaternion(0, 0, 0, 1));
            // Gives the new pop-up's script time to set its text and add the bonus.
            Run("wait 0.02");
            Assert.Equal(text, shown.GetComponent<TextMesh>().text);
            Assert.Equal(bonus, GameScript.score);
        }
    }

    [Fact]
    public void ScoreScreenRatesTheScoreByBands()
    {
        Start();
        ScoreScreenScript screen = Find("ScoreScreen").GetComponent<ScoreScreenScript>();
        // Pairs sit on each side of a band edge, e.g. 99 and 100, to show where the message
        // changes.
        foreach ((int score, string message) in new[]
        {
            (0, "Oh come on, your not even trying!"), (99, "Oh come on, your not even trying!"), (100, "Well.. it's something.."),
            (249, "Well.. it's something.."), (250, "Not... bad... but... try again."), (3499, "Super Dad"), (3500, "DAD OF THE YEAR"),
            (3999, "DAD OF THE YEAR"), (4000, "M-M-M-MASTER"), (5999, "...whoa"), (6000, "This.. is a high score."),
        })
        {
            GameScript.score = score;
            screen.Update();
            Assert.Equal(message, screen.messageText.text);
        }
    }
}
