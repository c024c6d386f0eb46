// The host: the engine's and the editor's part. It lays out scenes 0, 1, 5 and 6 as the editor holds them
// (only the fields that the scripts read are set), runs frames, and turns typed lines into presses.
using System;
using System.Globalization;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Every step the host takes advances the engine by this many seconds, so wait turns time into
    /// whole frames: 1.5 seconds is 75 frames and 0.1 seconds is 5.
    /// </summary>
    const float frame = 0.02f;

    /// <summary>
    /// Hooks lay into the engine before any Host member runs; Frame calls layout when a scene load
    /// is pending, so without this the first open would fail on a null delegate.
    /// </summary>
    static Host()
    {
        Engine.layout = lay;
    }

    public static void open(int index)
    {
        // LoadScene only marks the index as pending; the frame below clears the old objects, lays
        // the new scene and runs Start of its shown scripts, so the scene is ready when open
        // returns.
        SceneManager.LoadScene(index);
        Engine.Frame(frame);
    }

    public static void wait(float seconds)
    {
        // The count is rounded to the nearest whole frame, and wait(0) runs none; with timeScale
        // at 0 the frames still run but add no time.
        for (int i = 0; i < Math.Round(seconds / frame); i++)
            Engine.Frame(frame);
    }

    // Presses the named button of the open scene; false when it has none.
    public static bool press(string name)
    {
        // Hidden buttons are found too, and only the first with that name counts; Press then
        // ignores a hidden or locked one, so true means the button exists, not that it acted.
        var button = Engine.objects.SelectMany(o => o.components).OfType<Button>().FirstOrDefault(b => b.gameObject.name == name);
        button?.Press();
        Engine.Frame(frame);
        return button != null;
    }

    // A typed line: `wait N`, `scene N`, or the name of a button.
    public static string type(string line)
    {
        // Words are split on single spaces, so a line with doubled spaces or a number that fails
        // to parse, such as `wait x`, falls through to press and reports no button.
        var words = line.Split(' ');
        if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
            wait(seconds);
        else if (words.Length == 2 && words[0] == "scene" && int.TryParse(words[1], out var index))
            open(index);
        else if (!press(line))
            return "no button named '" + line + "'";
        return screen();
    }

    public static string screen()
    {
        // Only components of objects shown through their parents count, in creation order, so
        // scene 0 lists the coins text before the vbucks text; a null text prints as nothing after
        // the name.
        var shown = Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList();
        return string.Join("\n",
            "texts: " + string.Join(" | ", shown.OfType<Text>().Select(t => t.gameObject.name + " " + t.text)),
            "buttons: " + string.Join(", ", shown.OfType<Button>().Select(b => b.gameObject.name + (b.interactable ? "" : " (locked)"))),
            "sound: " + string.Join("; ", shown.OfType<AudioSource>().Select(a => a.gameObject.name + (a.mute ? " muted" : " on") + (a.isPlaying ? ", playing" : ""))),
            "score: " + score.scorevalue + ", highscore: " + PlayerPrefs.GetInt("highscore"),
            "saved: " + string.Join(" ", PlayerPrefs.saved.Select(p => p.Key + "=" + p.Value)),
            "ads shown: " + InterstitialAd.shown);
    }

    static GameObject make(string name, GameObject parent = null, bool shown = true)
    {
        // The constructor adds the object to Engine.objects, so everything made here is in the
        // open scene; an inactive parent also hides all its children.
        var made = new GameObject(name, parent);
        made.SetActive(shown);
        return made;
    }

    static Text text(string name, GameObject parent = null, string shows = null)
    {
        var label = make(name, parent).AddComponent<Text>();
        label.text = shows;
        return label;
    }

    static Button button(string name, Action onClick, GameObject parent = null, bool shown = true)
    {
        var made = make(name, parent, shown).AddComponent<Button>();
        made.onClick = onClick;
        return made;
    }

    /// <summary>
    /// The collider is a box centred on (x, y) with the given width and height: the platform at (0,
    /// -4), 10 by 1, spans x from -5 to 5 and y from -4.5 to -3.5.
    /// </summary>
    static GameObject box(string name, float x, float y, float width, float height, string tag = "Untagged", bool shown = true)
    {
        var made = make(name, null, shown);
        made.tag = tag;
        made.transform.position = new Vector3(x, y);
        made.transform.localScale = new Vector3(width, height, 1);
        made.AddComponent<Collider2D>();
        return made;
    }

    // A level (hidden) with a spawner over the platform; its block is a prefab, not in the scene.
    static GameObject level(string name, float slowest, float fastest)
    {
        var made = make(name, null, false);
        var block = box("block", 0, 0, 1, 1);
        // The block is taken back out of the scene, so it never runs, moves or touches anything;
        // it serves only as the template that Instantiate copies with its components.
        Engine.objects.Remove(block);
        block.AddComponent<Fallingblocks>().speedminmax = new Vector2(slowest, fastest);
        // As a child of the hidden level, the spawner's Update runs only once the level is shown,
        // because Frame picks only scripts shown through their parents.
        var drop = make("spawner", made).AddComponent<spawner>();
        drop.block = block;
        drop.transform.position = new Vector3(0, 6);
        return made;
    }

    static void lay(int index)
    {
        // Any index other than 0, 1, 5 or 6 leaves the scene empty, since Frame has already
        // cleared it.
        switch (index)
        {
            case 0:
                var menu = make("menu").AddComponent<menucoins>();
                menu.menucoin = text("coins");
                menu.bucksv = text("vbucks");
                var music = make("music");
                music.AddComponent<AudioSource>().isPlaying = true;
                button("mute", music.AddComponent<Mute>().update);
                break;
            case 1:
                var shop = make("shop").AddComponent<coinsfree>();
                shop.moneyAmountText = text("coins");
                shop.coinsAmountText = text("vbucks");
                shop.buyButton = button("buy knight", shop.knight);
                // Each owned button starts hidden and has no click action, so pressing it does
                // nothing.
                shop.riflePrice = button("knight owned", null, null, false);
                shop.buyutton = button("buy green", shop.green);
                shop.rougeprice = button("green owned", null, null, false);
                shop.Sensaii = button("buy pirate", shop.pirate);
                shop.sensaiprice = button("pirate owned", null, null, false);
                button("play", shop.lollol);
                button("exit", shop.exitShop);
                button("reset", shop.resetPlayerPrefs);
                button("characters", shop.batmanreal);
                var code = make("coupon keypad").AddComponent<coupon>();
                code.intersialadID = "interstitial";
                code.loler = button("coupon", code.activity);
                code.couponing = make("keypad", null, false);
                for (int digit = 0; digit < 10; digit++)
                    button(digit.ToString(), (Action)Delegate.CreateDelegate(typeof(Action), code, "inpit" + digit), code.couponing);
                button("clear", code.remove, code.couponing);
                button("submit", code.couponsucks, code.couponing);
                code.inpuss = text("code", code.couponing);
                code.Congo = make("success", null, false);
                text("success", code.Congo, "coupon accepted");
                button("ok", code.Allgood, code.Congo);
                code.fail = make("failure", null, false);
                text("failure", code.fail, "wrong code");
                button("close", code.Allgood1, code.fail);
                break;
            case 5:
                make("camera").AddComponent<Camera>().orthographicSize = 5;
                make("score").AddComponent<score>();
                make("game control").AddComponent<GameControlScript>();
                var start = make("start").AddComponent<GAMESTART>();
                var panel = make("menu panel");
                start.normal = button("normal", start.onnoramal, panel);
                start.extreme = button("extreme", start.onextreme, panel);
                start.dontknoiw = text("notice", panel, "extreme locked").gameObject;
                start.scenes = new[] { panel, level("normal level", 2, 6), level("extreme level", 4, 12) };
                start.play = make("extreme music").AddComponent<AudioSource>();
                // The player starts hidden, so touch sees no collider for it until a mode shows
                // it.
                start.player = box("player", 3, -2.5f, 1, 1, "warrior", false);
                box("platform", 0, -4, 10, 1, "platform");
                // The coin box sits exactly on the player, so the first frame the player is shown,
                // touch sees a new overlap and sends OnTriggerEnter2D to both; against the
                // platform the centres are 1.5 apart in y, and 1.5 times 2 is not under 1 plus 1,
                // so they never touch.
                var coins = box("coin box", 3, -2.5f, 1, 1);
                coins.AddComponent<CoinScript>();
                coins.AddComponent<coingiving>();
                break;
            case 6:
                button("knight", make("knight choice").AddComponent<knight>().changescene);
                button("ninja", make("ninja choice").AddComponent<Ninja>().changescene);
                button("pirate", make("pirate choice").AddComponent<Pirate>().changescene);
                break;
        }
    }
}
