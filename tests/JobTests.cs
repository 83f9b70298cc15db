/*
 * Drives the game through Host as a player would, one xUnit fact per behaviour. Each test first
 * calls Start from GameTest, which resets GameScript's statics, seeds the orders and captures
 * console output, then sends "click", "button" and "wait" commands through Run. Results are read
 * in three ways: the scene by name through host.Find, which gives null for what should be hidden
 * or gone; GameScript's public statics; and the printed log, where the audio, leaderboard and
 * open-url stubs write. All tests share these statics and Console, which is why GameTest turns off
 * parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each thing the game offers, driven as the player drives the start.
public class JobTests : GameTest
{
    [Fact]
    public void MainMenuShowsAfterStart()
    {
        Start();
        Assert.Equal("Main Menu", GameScript.gameStatus);
        Assert.NotNull(host.Find("MainMenu"));
        // None of the play, help, score or Apple highscore panels may exist before the player
        // acts.
        foreach (string hidden in new[] { "FoodTray", "Instructions", "Instructions2", "ScoreScreen", "EndGameGui", "ShowAppleHighscores" })
            Assert.Null(host.Find(hidden));
    }

    [Fact]
    public void HowToPlayShowsBothPanelsThenTheMenu()
    {
        Start();
        Run("click HowToPlay");
        Assert.NotNull(host.Find("Instructions"));
        Run("click Instructions");
        Assert.Null(host.Find("Instructions"));
        Assert.NotNull(host.Find("Instructions2"));
        Run("click Instructions2");
        Assert.NotNull(host.Find("MainMenu"));
        // The menu's named buttons lead the same way as the clickable objects: HowToPlay sets the
        // status to "Instructions" and ReturnToMenu sets it back.
        Run("button HowToPlay");
        Assert.Equal("Instructions", GameScript.gameStatus);
        Run("button ReturnToMenu");
        Assert.Equal("Main Menu", GameScript.gameStatus);
    }

    [Fact]
    public void PlayRunsTheGameAndBurnsGas()
    {
        Start();
        Run("button PlayGame", "wait 1");
        Assert.Equal("Running", GameScript.gameStatus);
        Assert.Equal(new[] { 0, 0, 0 }, new[] { GameScript.score, GameScript.combo, GameScript.highestCombo });
        // The expected gas is 100 − 122/60 ≈ 97.97 after one second of play, within 0.01.
        Assert.Equal(100 - 2 * 61 / 60.0, GameScript.gasLevel, 0.01);
        // Exactly one output line may report the hiss starting, so it must start once and not once
        // per frame.
        Assert.Single(output.ToString().Split('\n'), line => line.Contains("Game plays gasHiss"));
        Assert.NotNull(host.Find("FoodTray"));
        Assert.Null(host.Find("MainMenu"));
    }

    [Fact]
    public void TrayPutsFoodOnTheFirstFreePlaceOnlyWhileRunning()
    {
        Start();
        // A tray click while the instructions show must not put food on the grill.
        Run("click HowToPlay", "click SteakTray");
        Assert.Null(host.Find("Steak(Clone)"));
        Run("click Instructions", "click Instructions2", "button PlayGame");
        // Five clicks meet the limit of 4 set in Start. The four places fill in click order
        // (-4.5,-3), (-2,-2), (2,-3), (4.5,-2), all at z -1, and the second bacon gets no place.
        Run("click SteakTray", "click PaddyTray", "click SausagesTray", "click BaconTray", "click BaconTray");
        Assert.Equal(4, GameScript.itemsOnBbq);
        Assert.Equal(new Vector3(-4.5f, -3, -1), host.Find("Steak(Clone)").transform.position);
        Assert.Equal(new Vector3(-2, -2, -1), host.Find("Paddy(Clone)").transform.position);
        Assert.Equal(new Vector3(2, -3, -1), host.Find("Sausages(Clone)").transform.position);
        Assert.Equal(new Vector3(4.5f, -2, -1), host.Find("Bacon(Clone)").transform.position);
        Assert.Null(host.Find("Bacon(Clone)", 2));
    }

    [Fact]
    public void EachFoodCooksOnItsOwnTimeTable()
    {
        Start();
        Run("button PlayGame", "click SteakTray", "click PaddyTray", "click SausagesTray", "click BaconTray");
        // Each row gives a time in seconds after the food went on, then the texture names expected
        // for steak, paddy, sausages and bacon. Bacon, for example, is done by 3.5 and burnt by
        // 6.5.
        string[] table =
        {
            "1 raw raw raw raw", "3.5 rare raw raw done", "6.5 mediumRare done done burnt", "7.5 mediumRare burnt done burnt",
            "10.5 medium burnt burnt burnt", "13 mediumWellDone burnt burnt burnt", "15 wellDone burnt burnt burnt",
            "17 overDone burnt burnt burnt", "19 burnt burnt burnt burnt",
        };
        double waited = 0;
        foreach (string[] row in table.Select(row => row.Split(' ')))
        {
            double at = double.Parse(row[0], CultureInfo.InvariantCulture);
            // Turns the absolute times into waits. After the row at 1, the row at 3.5 waits 2.5.
            Run("wait " + (at - waited).ToString(CultureInfo.InvariantCulture));
            waited = at;
            Assert.Equal(row.Skip(1), new[] { "Steak(Clone)", "Paddy(Clone)", "Sausages(Clone)", "Bacon(Clone)" }.Select(Texture));
        }
    }

    [Fact]
    public void SpatulaPicksUpOneFoodAndStopsItsCooking()
    {
        Start();
        // The steak is picked up after 4 s. The click on the paddy that follows must not take the
        // spatula away from it.
        Run("button PlayGame", "click SteakTray", "click PaddyTray", "wait 4", "click Steak(Clone)", "click Paddy(Clone)");
        Assert.Equal("Steak", GameScript.selectedMeatType);
        Assert.Equal("Rare", GameScript.selectedMeatValue);
        Assert.Same(host.Find("Steak(Clone)").transform, host.Find("Spatula").transform.parent);
        Assert.Null(host.Find("Spatula", 2));
        // Four more seconds would reach medium rare on the table above, but the lifted steak must
        // still show rare.
        Run("wait 4");
        Assert.Equal("rare", Texture("Steak(Clone)"));
    }

    [Fact]
    public void SlipsTakeOrdersWhileRunningAndDropThemAfter()
    {
        Start();
        // With seed 8, Slip1's first order is bacon, announced by two sounds.
        Run("button PlayGame", "wait 3");
        OrderSlipScript slip = Get<OrderSlipScript>("Slip1");
        Assert.True(slip.activeOrder);
        Assert.Equal("Bacon", Get<TextMesh>("LineA").text);
        Assert.Contains("Slip1 plays newOrderSound", output.ToString());
        Assert.Contains("Slip1 plays baconOrder", output.ToString());
        // Slip1 has come down to about y 4, while Slip2, with no order yet, still sits at 5.85.
        Assert.InRange(slip.transform.position.y, 3.98f, 4.04f);
        Assert.Equal(5.85f, host.Find("Slip2").transform.position.y);
        // Empty gas ends the run. Within a second the slip drops its order and is back at or above
        // 5.85.
        GameScript.gasLevel = 0;
        Run("wait 1");
        Assert.Equal("Unset Order", slip.orderStatus);
        Assert.True(slip.transform.position.y >= 5.85f);
    }

    [Fact]
    public void ServingScoresAgainstTheOrderWithACombo()
    {
        Start();
        // The bacon is lifted 3 s after it went on and is served to Slip1, whose order is bacon,
        // for a perfect 20.
        Run("button PlayGame", "click BaconTray", "click SteakTray", "wait 3", "click Bacon(Clone)", "click Slip1", "wait 0.1");
        Assert.Equal(20, GameScript.score);
        TextMesh popUp = Get<TextMesh>("PopUpScore(Clone)");
        Assert.Equal("PERFECT +20", popUp.text);
        // Within 0.1 s the pop-up has begun to fade (alpha below 1) and has risen above y 0.
        Assert.True(popUp.color.a < 1 && popUp.transform.position.y > 0);
        Assert.Contains("Game plays positiveA", output.ToString());
        Assert.Null(host.Find("Bacon(Clone)"));
        Assert.Equal("Free", GameScript.posOne);
        // The steak has now been on for about 7.1 s, inside the 6.5–7.5 s span where the table has
        // it medium rare, which matches Slip2's order.
        Run("wait 4", "click Steak(Clone)", "click Slip2", "wait 0.1");
        // The score goes from 20 to 80, so the second perfect serve, shown as +20 (x 2), adds 60.
        Assert.Equal(20 + 20 + 20 * 2, GameScript.score);
        Assert.Equal("PERFECT +20 (x 2)", Get<TextMesh>("PopUpScore(Clone)").text);
        Assert.False(Get<OrderSlipScript>("Slip2").activeOrder);
        // The pop-up is gone 3 s later, and a second after that Slip2 holds a new order.
        Run("wait 3");
        Assert.Null(host.Find("PopUpScore(Clone)"));
        Run("wait 1");
        Assert.True(Get<OrderSlipScript>("Slip2").activeOrder);
    }

    [Fact]
    public void SlipIgnoresAClickWithNothingPickedUp()
    {
        Start();
        // Clicking a slip with nothing picked up neither serves nor clears its order.
        Run("button PlayGame", "click BaconTray", "wait 3", "click Slip1");
        Assert.True(Get<OrderSlipScript>("Slip1").activeOrder);
        // Lifting the bacon alone scores nothing; only the click on Slip1 that follows serves it.
        Run("click Bacon(Clone)", "wait 0.5");
        Assert.Equal(0, GameScript.score);
        // With the bacon served, nothing is held, so the click on Slip2 leaves its order and the
        // score of 20 alone.
        Run("click Slip1", "wait 1", "click Slip2");
        Assert.Equal(20, GameScript.score);
        Assert.True(Get<OrderSlipScript>("Slip2").activeOrder);
        // A lifted paddy stays selected and on the grill while no slip is clicked.
        Run("click PaddyTray", "wait 1", "click Paddy(Clone)", "wait 0.5");
        Assert.Equal("Paddy", GameScript.selectedMeatType);
        Assert.NotNull(host.Find("Paddy(Clone)"));
    }

    [Fact]
    public void GasGaugeFollowsTheGasAndPulsesWhenLow()
    {
        Start();
        Run("button PlayGame", "wait 1");
        // The needle angle comes from the gas: at about 97.97 the x angle is −(225.3 + 155) ≈
        // −380.3. Comparing the printed forms, rounded to three decimals, keeps float noise out of
        // the match.
        Assert.Equal(Quaternion.Euler(-(GameScript.gasLevel * 2.3f + 155), -90, 90).ToString(), host.Find("Needle").transform.rotation.ToString());
        Transform gauge = host.Find("GasGauge").transform;
        Assert.Equal(0.1853f, gauge.localScale.x);
        // At gas 20 the gauge pulses around its rest scale of 0.1853 by about ±0.1, from about
        // 0.085 to about 0.285, over 4 s of 0.1 s steps.
        GameScript.gasLevel = 20;
        var sizes = new List<float>();
        for (int i = 0; i < 40; i++)
        {
            Run("wait 0.1");
            sizes.Add(gauge.localScale.x);
        }
        Assert.InRange(sizes.Min(), 0.08f, 0.09f);
        Assert.InRange(sizes.Max(), 0.28f, 0.29f);
        // Empty gas stops the pulse and puts back the exact rest scale.
        GameScript.gasLevel = 0;
        Run("wait 0.1");
        Assert.Equal(0.1853f, gauge.localScale.x);
    }

    [Fact]
    public void GameOverShowsTheScoreScreenAndReportsTheTotal()
    {
        Start();
        Run("button PlayGame", "click SteakTray");
        // The gas of 0.5 lasts only a fraction of a second at about 2 a second, so the run ends
        // inside the next wait.
        GameScript.score = 120;
        GameScript.highestCombo = 2;
        GameScript.gasLevel = 0.5f;
        Run("wait 1");
        Assert.Equal("Game Over", GameScript.gameStatus);
        Assert.Null(host.Find("Steak(Clone)"));
        Assert.Equal("120 + Highest Combo 2", Get<TextMesh>("SubScore").text);
        // The total is the score plus the highest combo: 120 + 2 = 122.
        Assert.Equal("Total: 122", Get<TextMesh>("Total").text);
        Assert.Equal("Well.. it's something..", Get<TextMesh>("Message").text);
        Assert.Contains("Game stops gasHiss", output.ToString());
        Assert.Contains("score submission successful", output.ToString());
        // The end-game buttons appear only after a delay, within 3 further seconds.
        Assert.Null(host.Find("EndGameGui"));
        Run("wait 3");
        Assert.NotNull(host.Find("EndGameGui"));
        // Play from the end screen starts a fresh run with the score back at 0.
        Run("button PlayGame");
        Assert.Equal("Running", GameScript.gameStatus);
        Assert.Equal(0, GameScript.score);
        Assert.Null(host.Find("ScoreScreen"));
    }

    [Fact]
    public void SocialButtonsFollowThePlatform()
    {
        var platforms = new (RuntimePlatform platform, string line, bool gameCenter, bool googlePlay)[]
        {
            (RuntimePlatform.Android, "The device is an Android", false, true),
            (RuntimePlatform.IPhonePlayer, "The device is an iPhone", true, false),
            (RuntimePlatform.OSXPlayer, "The device is a Mac running OS X", false, false),
            (RuntimePlatform.LinuxPlayer, "Cannot detect host computer type", false, false),
        };
        // Start is called once per platform, and output keeps everything printed so far. The
        // Contains checks therefore read the accumulated log, and the final two lines pass if any
        // start printed them. Only iPhone shows the Game Center buttons, and only Android shows
        // Google Play.
        foreach (var expected in platforms)
        {
            Start(expected.platform);
            Assert.Contains(expected.line, output.ToString());
            Assert.Equal(expected.gameCenter, host.Find("GameCenter") != null);
            Assert.Equal(expected.gameCenter, host.Find("ShowAppleHighscores") != null);
            Assert.Equal(expected.googlePlay, host.Find("GooglePlay") != null);
        }
        Assert.Contains("Authenticated, checking achievements", output.ToString());
        Assert.Contains("Successfully reported achievement progress", output.ToString());
    }

    [Fact]
    public void HighscoresShowTheReportedScores()
    {
        Start(RuntimePlatform.IPhonePlayer);
        Run("button PlayGame");
        GameScript.score = 77;
        GameScript.gasLevel = 0.5f;
        // The run ends with a total of 77 + 0, since PlayGame reset the combo. The Social stub
        // keeps that score under its board, and the highscore button prints it; \b makes 77 match
        // as a whole number.
        Run("wait 1", "button ShowAppleHighscores");
        Assert.Matches(@"\[leaderboard\] bbqdad.highscore: .*\b77\b", output.ToString());
    }

    [Fact]
    public void FeedbackOpensTheMailLink()
    {
        Start();
        // The stub prints the mail link instead of opening a client.
        Run("button EmailSuggestion");
        Assert.Contains("[open url] mailto:feedback@studio.example?subject=Feedback(BBQDAD)", output.ToString());
    }

    [Fact]
    public void MusicPlaysTheIntroThenTheLoopsAtTheSavedVolume()
    {
        Start();
        // Find from GameTest walks Engine.Objects by name, including inactive objects, to set the
        // flag before any frame runs.
        Find("MusicManager").GetComponent<MusicManager>().randomiseClips = true;
        Run("wait 15");
        // The audio stub prints the scheduled start time and not the frame's, so these times are
        // exact. The intro starts at 2.02, loopA 4 s later and loopB 8 s after that, even with
        // randomising asked for.
        Assert.Equal(new[] { "[audio 2.02] MusicPlayer plays intro (volume 1)", "[audio 6.02] MusicPlayer plays loopA (volume 1)", "[audio 14.02] MusicPlayer plays loopB (volume 1)" },
            output.ToString().Split('\n').Where(line => line.Contains("MusicPlayer plays")).Select(line => line.Trim()));
        Assert.Contains("MUSIC MANAGER ERROR: The Randomise feature currently does not work.", output.ToString());
    }

    [Fact]
    public void GuiIsScaledByTheScreenHeight()
    {
        Start();
        GUIText text = Get<GUIText>("ScoreText");
        Rect inset = Get<GUITexture>("Logo").pixelInset;
        Assert.Equal(new[] { 28, 72, 36 }, new[] { text.fontSize, (float)text.pixelOffset.x, text.pixelOffset.y }.Select(v => (int)Math.Round(v)));
        // With the stub's screen height of 720, the logo inset is 720 × 0.01, 0.02, 0.2 and 0.1,
        // and the text offset is 720 × 0.1 and 0.05. Rounding to 3 decimals absorbs float error.
        Assert.Equal(new[] { 7.2, 14.4, 144, 72 }, new[] { inset.x, inset.y, inset.width, inset.height }.Select(v => Math.Round(v, 3)));
    }

    [Fact]
    public void PulseSwingsTheScaleAndTheRotation()
    {
        Start();
        Transform pulsing = host.Find("PlayGame").transform;
        var sizes = new List<float>();
        var turns = new List<float>();
        // Over 6 s the play button's scale swings between about 0.9 and 1.1, with x and y equal.
        // Its rotation's z component swings to about ±0.05, and since z is the sine of half the
        // angle, that is about ±5.7 degrees.
        for (int i = 0; i < 60; i++)
        {
            Run("wait 0.1");
            sizes.Add(pulsing.localScale.x);
            turns.Add(pulsing.rotation.z);
            Assert.Equal(pulsing.localScale.x, pulsing.localScale.y);
        }
        Assert.InRange(sizes.Min(), 0.895f, 0.905f);
        Assert.InRange(sizes.Max(), 1.095f, 1.105f);
        Assert.InRange(turns.Min(), -0.055f, -0.045f);
        Assert.InRange(turns.Max(), 0.045f, 0.055f);
    }
}
