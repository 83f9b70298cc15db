// The start: it does the host's part that Unity does for the game. It makes the objects that the game's scene
// would hold, with the game's scripts on them (art and sound are blank placeholders named after their field),
// runs frames, and turns typed commands into the player's clicks and the passing of time.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Host
{
    /// <summary>
    /// Every frame the host runs lasts this long in game time and audio time, and wait turns
    /// seconds into a count of such frames.
    /// </summary>
    const float FrameLength = 1 / 60f;

    public Host(RuntimePlatform platform)
    {
        // The platform is set before the first frame at the end of the constructor, so each
        // script's Start already sees it.
        Application.platform = platform;
        // This clears the scene's roots and resets the audio clock. It must come before any Make,
        // since each new object adds itself to the roots.
        Engine.NewScene();
        // the prefabs sit under an inactive object: not in the running scene, only copied by Instantiate
        GameObject prefabs = Make("Prefabs", null, 0, 0, false);
        // PopUpScore is active itself but hidden by its inactive parent, so it never runs here,
        // while copies taken from it start out active.
        GameObject popUp = Make("PopUpScore", prefabs, 0, 0, true);
        Add<PopUpScoreScript>(popUp).gameObjectText = popUp.AddComponent<TextMesh>();

        // Nothing here adds the AudioSource read on the next line. AddComponent adds one only if
        // the script asks for it through RequireComponent; otherwise GetComponent gives null and
        // the next line throws.
        GameScript game = Add<GameScript>(Make("Game", null, 0, 0, true));
        game.GetComponent<AudioSource>().clip = new AudioClip("gasHiss", 1);
        game.gameSpeed = 2;
        game.popUpTextObject = popUp;

        // The menu's buttons are named after GuiButtonsScript methods, because the button command
        // looks up an object and a method by the same word, as in button PlayGame.
        game.startButton = Make("MainMenu", null, 0, 0, true);
        GameObject howToPlay = Make("HowToPlay", game.startButton, 0, -1, true);
        Add<InstructionsButtonScript>(howToPlay);
        Add<GuiButtonsScript>(howToPlay);
        GameObject playButton = Make("PlayGame", game.startButton, 0, 1, true);
        Add<GuiButtonsScript>(playButton);
        PulseGuiObject pulse = Add<PulseGuiObject>(playButton);
        pulse.pulseAmount = 10;
        pulse.pulseSpeed = 10;
        pulse.rotationAmount = 5;
        pulse.rotationSpeed = 5;
        Add<GuiButtonsScript>(Make("EmailSuggestion", game.startButton, 0, -3, true));

        game.foodTray = Make("FoodTray", null, 0, -4.5f, false);
        string[] foods = { "Steak", "Paddy", "Sausages", "Bacon" };
        Type[] foodScripts = { typeof(SteakScript), typeof(PaddyScript), typeof(SausagesScript), typeof(BaconScript) };
        // Each food's prefab sits hidden under Prefabs. Its tray button sits in the inactive food
        // tray at x = -4.5 + 3i, which gives -4.5, -1.5, 1.5 and 4.5.
        for (int i = 0; i < 4; i++)
        {
            GameObject food = Make(foods[i], prefabs, 0, 0, true);
            food.AddComponent<Renderer>();
            Component script = Add(food, foodScripts[i]);
            // The four food script types are only known through the array, so the spatula field is
            // set by name. A script without a public field of that name makes GetField give null
            // and the call throw.
            foodScripts[i].GetField("spatula").SetValue(script, Make("Spatula", food, 0, 0.5f, false));
            Add<AddFoodScript>(Make(foods[i] + "Tray", game.foodTray, -4.5f + 3 * i, -4.5f, true)).food = food;
        }

        // Three order slips are placed at x -3, 0 and 3 with orderTime 2, 4 and 6, each with one
        // text line just above the slip and one just below it.
        for (int i = 1; i <= 3; i++)
        {
            GameObject slip = Make("Slip" + i, null, 3 * i - 6, 5.85f, true);
            OrderSlipScript order = Add<OrderSlipScript>(slip);
            order.orderTime = 2 * i;
            order.textLineA = Make("LineA", slip, 3 * i - 6, 6, true).AddComponent<TextMesh>();
            order.textLineB = Make("LineB", slip, 3 * i - 6, 5.7f, true).AddComponent<TextMesh>();
        }

        GameObject gauge = Make("GasGauge", null, 7, 3, true);
        GameObject needle = Make("Needle", gauge, 7, 3, true);
        needle.transform.localScale = new Vector3(0.1853f, 0.1853f, 0.1853f);
        GasGaugeScript gasGauge = Add<GasGaugeScript>(needle);
        gasGauge.needle = needle;
        gasGauge.gauge = gauge;
        gasGauge.warnAt = 25;
        gasGauge.pulseSpeed = 2;

        game.instructions = Make("Instructions", null, 0, 0, false);
        Add<InstructionsScript>(game.instructions);
        Add<GuiButtonsScript>(Make("ReturnToMenu", game.instructions, 0, -3, true));
        game.instructions2 = Make("Instructions2", null, 0, 0, false);
        Add<Instructions2Script>(game.instructions2);

        game.scoreScreen = Make("ScoreScreen", null, 0, 0, false);
        ScoreScreenScript scoreScreen = Add<ScoreScreenScript>(game.scoreScreen);
        scoreScreen.subScoreText = Make("SubScore", game.scoreScreen, 0, 1, true).AddComponent<TextMesh>();
        scoreScreen.totalScoreText = Make("Total", game.scoreScreen, 0, 0, true).AddComponent<TextMesh>();
        scoreScreen.messageText = Make("Message", game.scoreScreen, 0, -1, true).AddComponent<TextMesh>();
        game.endGameGui = Make("EndGameGui", null, 0, -3, false);
        // Both buttons sit at (0, -3) and share names with the menu's PlayGame and the
        // instructions' ReturnToMenu. Find counts only showing objects, so click PlayGame reaches
        // whichever one is in view, or the first in scene order if both are.
        foreach (string button in new[] { "PlayGame", "ReturnToMenu" })
            Add<GuiButtonsScript>(Make(button, game.endGameGui, 0, -3, true));
        game.highscoreButton = Make("ShowAppleHighscores", null, 7, -4, false);
        Add<GuiButtonsScript>(game.highscoreButton);

        MusicManager music = Add<MusicManager>(Make("MusicManager", null, 0, 0, true));
        music.isThereAnIntro = true;
        music.cutIntoIntroTime = 4;
        // Add fills single AudioClip fields only, not arrays, so the music's clips are made here
        // by hand.
        music.clips = new[] { new AudioClip("intro", 6), new AudioClip("loopA", 8), new AudioClip("loopB", 8) };

        GameObject social = Make("SocialMedia", null, 0, 0, true);
        SocialMedia socialMedia = Add<SocialMedia>(social);
        socialMedia.appleGameCenterButton = Make("GameCenter", social, -7, -4, true);
        socialMedia.googlePlayGameButton = Make("GooglePlay", social, -7, -4, true);

        GameObject scoreText = Make("ScoreText", null, 0, 0, true);
        GUIText text = scoreText.AddComponent<GUIText>();
        text.fontSize = 40;
        text.pixelOffset = new Vector2(100, 50);
        Add<ScaleGuiScript>(scoreText);
        GameObject logo = Make("Logo", null, 0, 0, true);
        logo.AddComponent<GUITexture>().pixelInset = new Rect(10, 20, 200, 100);
        Add<ScaleGuiScript>(logo);

        // One frame runs Start on every script showing in the hierarchy, so the scene is ready
        // before the first command. Scripts under Prefabs or hidden screens wait for their first
        // showing frame. Flush then prints any held-back count of repeated lines.
        Engine.Frame(FrameLength);
        Engine.Flush();
    }

    /// <summary>
    /// The position is set before the parent, and the parent setter keeps the world position, so x
    /// and y are world coordinates. For example, Needle at (7, 3) under GasGauge at (7, 3) ends
    /// with an offset of zero. SetActive sets only this object's own flag.
    /// </summary>
    static GameObject Make(string name, GameObject parent, float x, float y, bool active)
    {
        var made = new GameObject(name);
        made.transform.position = new Vector3(x, y, 0);
        made.transform.parent = parent == null ? null : parent.transform;
        made.SetActive(active);
        return made;
    }

    static T Add<T>(GameObject target) where T : Component
    {
        return (T)Add(target, typeof(T));
    }

    // the script, its art and sound filled with blank placeholders named after their field
    static Component Add(GameObject target, Type type)
    {
        // The type is only known at run time for the food scripts, so AddComponent<T> is reached
        // through reflection. That generic call also adds any components the type requires.
        Component script = (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(target, null);
        // Only public fields typed exactly Texture2D or AudioClip are filled, each with an object
        // named after the field. Clips are given a length of one second.
        foreach (FieldInfo field in type.GetFields())
        {
            if (field.FieldType == typeof(Texture2D))
                field.SetValue(script, new Texture2D(field.Name));
            else if (field.FieldType == typeof(AudioClip))
                field.SetValue(script, new AudioClip(field.Name, 1));
        }
        return script;
    }

    // the n-th showing object of that name
    public GameObject Find(string name, int n = 1)
    {
        // Roots come in creation order and parents before their children. The count n starts at 1,
        // and an n past the end or below 1 gives null.
        return Engine.Objects().Where(o => o.activeInHierarchy && o.name == name).ElementAtOrDefault(n - 1);
    }

    public void Run(string line)
    {
        // Empty entries are dropped, so repeated spaces don't matter. A blank line gives no words,
        // matches no branch and prints nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "wait")
        {
            // Seconds are read in invariant culture and rounded to whole frames. For example, wait
            // 1 runs 60 frames, wait 0.01 runs 1, and wait 0.005 rounds 0.3 down to none. A
            // negative time runs no frames, and a non-number throws.
            int frames = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / FrameLength);
            for (int i = 0; i < frames; i++)
                Engine.Frame(FrameLength);
        }
        else if ((words.Length == 2 || words.Length == 3) && words[0] == "click")
        {
            // A click costs one frame, in which the target's scripts get OnMouseOver before any
            // Update, and GetMouseButtonDown stays true through that frame's Updates. A
            // non-numeric N throws.
            GameObject target = Find(words[1], words.Length == 3 ? int.Parse(words[2]) : 1);
            if (target == null)
                Console.WriteLine("nothing named " + words[1] + " is showing");
            else
                Engine.Frame(FrameLength, target);
        }
        else if (words.Length == 2 && words[0] == "button")
        {
            // The first showing object of that name is used. A missing object and one without
            // GuiButtonsScript print the same message.
            GuiButtonsScript button = Find(words[1])?.GetComponent<GuiButtonsScript>();
            if (button == null)
                Console.WriteLine("no " + words[1] + " button is showing");
            else
            {
                // The same word names the method, so it must be a public GuiButtonsScript method
                // that needs no arguments, or the call throws. One frame then lets the scene
                // react.
                typeof(GuiButtonsScript).GetMethod(words[1]).Invoke(button, null);
                Engine.Frame(FrameLength);
            }
        }
        else if (words.Length == 1 && words[0] == "show")
            Show();
        else if (words.Length > 0)
            Console.WriteLine("commands: wait SECONDS | click NAME [N] | button METHOD | show");
        // Flush runs after every command, so a count of repeated lines is printed before the next
        // prompt rather than carrying into the next command's output.
        Engine.Flush();
    }

    void Show()
    {
        Console.WriteLine(FormattableString.Invariant($"status {GameScript.gameStatus}, gas {GameScript.gasLevel:0.#}, score {GameScript.score}, combo {GameScript.combo}, highest combo {GameScript.highestCombo}"));
        foreach (GameObject shown in Engine.Objects().Where(o => o.activeInHierarchy))
        {
            string indent = "  ";
            // A root is indented two spaces, with two more for each ancestor, so Needle under
            // GasGauge gets four.
            for (Transform up = shown.transform.parent; up != null; up = up.parent)
                indent += "  ";
            string line = indent + shown.name + " at " + shown.transform.position;
            Vector3 scale = shown.transform.localScale;
            // A scale of one and the identity rotation (w of 1) are left out to keep lines short.
            if (scale.x != 1 || scale.y != 1 || scale.z != 1)
                line += " scale " + scale;
            if (shown.transform.rotation.w != 1)
                line += " rotation " + shown.transform.rotation;
            if (shown.GetComponent<Renderer>()?.material.mainTexture != null)
                line += " texture " + shown.GetComponent<Renderer>().material.mainTexture.name;
            TextMesh textMesh = shown.GetComponent<TextMesh>();
            // Newlines are escaped so each object stays on one output line.
            if (textMesh != null && textMesh.text != "")
                line += " text \"" + textMesh.text.Replace("\n", "\\n") + "\"";
            if (textMesh != null && textMesh.color.a < 1)
                line += FormattableString.Invariant($" alpha {textMesh.color.a:0.##}");
            GUIText guiText = shown.GetComponent<GUIText>();
            if (guiText != null)
                line += FormattableString.Invariant($" font size {guiText.fontSize} offset ({guiText.pixelOffset.x:0.##}, {guiText.pixelOffset.y:0.##})");
            GUITexture guiTexture = shown.GetComponent<GUITexture>();
            if (guiTexture != null)
                line += FormattableString.Invariant($" pixel inset ({guiTexture.pixelInset.x:0.##}, {guiTexture.pixelInset.y:0.##}, {guiTexture.pixelInset.width:0.##}, {guiTexture.pixelInset.height:0.##})");
            Console.WriteLine(line);
        }
    }
}
