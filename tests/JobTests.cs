// One test for each job of the game, through the scenes that the start lays and the buttons that a player
// types, then the rules that the jobs rest on.
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time: the engine's state is static.
public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every one: it wipes the saved
    /// keys and undoes the timeScale of 0 that the start menu leaves. Static fields such as
    /// InterstitialAd.shown are not reset, so the ad tests compare against a count read first.
    /// </summary>
    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
    }

    /// <summary>
    /// Single throws unless exactly one object has the name, hidden or not.
    /// </summary>
    static GameObject find(string name) => Engine.objects.Single(o => o.name == name);
    static bool shown(string name) => Engine.objects.Any(o => o.name == name && o.activeInHierarchy);
    /// <summary>
    /// Keys come out in ordinal order, capitals first, so CouponValid precedes MoneyAmount, which
    /// precedes coinsamount.
    /// </summary>
    static string saved() => string.Join(" ", PlayerPrefs.saved.Select(p => p.Key + "=" + p.Value));

    // A copy of the normal level's block, as its spawner makes them.
    static GameObject drop(Vector3 at) =>
        Object.Instantiate(Engine.objects.Select(o => o.GetComponent<spawner>()).First(s => s != null).block, at, Quaternion.identity);

    /// <summary>
    /// Distance fallen over 5 frames, in units per second; 0.2 units fallen gives 2.
    /// </summary>
    static float speed(GameObject block)
    {
        float y = block.transform.position.y;
        Host.wait(0.1f);
        return (y - block.transform.position.y) / 0.1f;
    }

    /// <summary>
    /// Waits past the point where the start menu freezes time, then chooses normal, so seconds
    /// counts only play.
    /// </summary>
    static void play(float seconds)
    {
        Host.open(5);
        Host.wait(2);
        Host.press("normal");
        Host.wait(seconds);
    }

    /// <summary>
    /// MoneyAmount is shown as coins and coinsamount as vbucks, as the menu test reads them.
    /// </summary>
    static void balances(int coins, int vbucks)
    {
        PlayerPrefs.SetInt("MoneyAmount", coins);
        PlayerPrefs.SetInt("coinsamount", vbucks);
    }

    static void type(params string[] keys)
    {
        foreach (var key in keys)
            Host.press(key);
    }

    [Fact]
    public void start_menu_freezes_time_until_normal()
    {
        // A mode chosen within the first second is not frozen afterwards.
        Host.open(5);
        // The press comes after a single 0.02-second frame.
        Host.press("normal");
        Host.wait(2);
        Assert.Equal(1, Time.timeScale);
        Host.open(5);
        Host.wait(2);
        // Left alone for 2 seconds, the start menu stops time; wait still runs frames, but their
        // deltaTime is 0.
        Assert.Equal(0, Time.timeScale);
        Assert.False(shown("normal level"));
        Host.press("normal");
        Assert.True(shown("normal level") && shown("player") && !shown("menu panel"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void extreme_unlocks_at_a_best_score_of_100()
    {
        PlayerPrefs.SetInt("highscore", 99);
        Host.open(5);
        Host.wait(2);
        Host.press("extreme");
        Assert.True(shown("notice") && !shown("extreme level"));
        PlayerPrefs.SetInt("highscore", 100);
        Host.open(5);
        Host.wait(2);
        Assert.False(shown("notice"));
        Host.press("extreme");
        Assert.True(shown("extreme level") && shown("player") && find("extreme music").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void blocks_fall_and_score_on_the_platform()
    {
        // After 1.5 seconds of play the spawner, dropping one block a second, has made exactly one
        // copy, which find requires.
        play(1.5f);
        var first = find("block(Clone)");
        int coins = GameControlScript.moneyAmount;
        // At 6 seconds the first block, dropped at y 6 about a second in and falling about 2 a
        // second, has covered the 9 units to within 1 of the platform's centre and scored; the
        // next block has not.
        Host.wait(4.5f);
        Assert.DoesNotContain(first, Engine.objects);
        Assert.Equal(1, score.scorevalue);
        Assert.Equal(coins + 1, GameControlScript.moneyAmount);
    }

    [Fact]
    public void blocks_reach_full_speed_at_200_seconds_and_go_below_the_screen()
    {
        play(0);
        // At x 8 the block misses the platform, which spans -5 to 5, so it keeps falling.
        var early = drop(new Vector3(8, 6));
        Assert.InRange(speed(early), 2, 2.1f);
        Host.wait(200);
        Assert.DoesNotContain(early, Engine.objects);
        // After 200 seconds a new copy falls at 6, the level's fastest, to 3 decimal places.
        Assert.Equal(6, speed(drop(new Vector3(8, 6))), 3);
    }

    [Fact]
    public void best_score_is_kept_and_each_game_starts_at_0()
    {
        PlayerPrefs.SetInt("highscore", 2);
        play(10);
        int best = score.scorevalue;
        Assert.True(best > 2);
        Assert.Equal(best, PlayerPrefs.GetInt("highscore"));
        // score's Start zeroes the value in the frame that open runs, while the saved best stays.
        Host.open(5);
        Assert.Equal(0, score.scorevalue);
        Assert.Equal(best, PlayerPrefs.GetInt("highscore"));
    }

    [Fact]
    public void coins_earned_in_play_reach_the_menu_and_the_shop()
    {
        PlayerPrefs.SetInt("MoneyAmount", 10);
        play(6);
        // 10, plus 1 from the coin box when normal shows the player, plus 1 from the first block
        // to land.
        Assert.Equal(12, GameControlScript.moneyAmount);
        // GameControlScript.Update saves the total every frame, and the menu and the shop read
        // that key.
        Host.open(0);
        Assert.Contains("coins 12", Host.screen());
        Host.open(1);
        Assert.Contains("coins 12", Host.screen());
    }

    [Fact]
    public void coin_box_pays_for_anything_and_goes_with_the_warrior()
    {
        Host.open(5);
        Host.wait(2);
        var box = find("coin box");
        // With time frozen the copy stays put, yet touch still runs, so its overlap with the box
        // pays one coin without removing the box.
        drop(box.transform.position);
        Host.wait(0.02f);
        Assert.Equal(1, GameControlScript.moneyAmount);
        Assert.Contains(box, Engine.objects);
        Host.press("normal");
        Assert.Equal(2, GameControlScript.moneyAmount);
        Assert.DoesNotContain(box, Engine.objects);
    }

    [Fact]
    public void menu_shows_both_saved_balances()
    {
        balances(120, 7);
        Host.open(0);
        Assert.Contains("texts: coins 120 | vbucks 7\n", Host.screen());
    }

    [Fact]
    public void mute_button_toggles_the_music()
    {
        Host.open(0);
        Host.press("mute");
        Assert.Contains("sound: music muted", Host.screen());
        Host.press("mute");
        Assert.Contains("sound: music on", Host.screen());
    }

    [Fact]
    public void shop_sells_each_item_for_its_price_and_keeps_it_bought()
    {
        // The prices follow from these tests: knight 500 coins, green 1000 coins, pirate 150
        // vbucks, so 1500 and 150 buy all three down to zero.
        balances(1500, 150);
        Host.open(1);
        type("buy knight", "buy green", "buy pirate");
        Assert.Contains("texts: coins 0 | vbucks 0\n", Host.screen());
        Host.open(1);
        Assert.Contains("buttons: knight owned, green owned, pirate owned, play", Host.screen());
    }

    [Fact]
    public void shop_locks_a_buy_button_when_short()
    {
        // One short of green's 1000 coins and pirate's 150 vbucks locks both buttons, and the
        // presses change nothing.
        balances(999, 149);
        Host.open(1);
        type("buy green", "buy pirate");
        Assert.Contains("texts: coins 999 | vbucks 149\n", Host.screen());
        Assert.Contains("buttons: buy knight, buy green (locked), buy pirate (locked), play", Host.screen());
    }

    [Fact]
    public void shop_play_and_exit_save_both_balances_and_characters_opens_6()
    {
        balances(600, 200);
        Host.open(1);
        type("buy knight", "buy pirate", "play");
        Assert.True(shown("start"));
        // 600 minus 500 and 200 minus 150 leave 100 and 50, saved before scene 5 opens.
        Assert.Equal("MoneyAmount=100 coinsamount=50 knight=1 pirate=1", saved());
        Host.open(1);
        Host.press("exit");
        Assert.Contains("texts: coins 100 | vbucks 50\n", Host.screen());
        Host.open(1);
        Host.press("characters");
        Assert.Contains("buttons: knight, ninja, pirate\n", Host.screen());
    }

    [Fact]
    public void shop_reset_wipes_every_key_and_both_balances()
    {
        balances(600, 200);
        PlayerPrefs.SetInt("CouponValid", 1);
        PlayerPrefs.SetInt("knightCH", 1);
        Host.open(1);
        // Reset wipes even keys the shop never sets, so after reopening, the coupon button is
        // back.
        type("buy knight", "buy pirate", "reset");
        Assert.Empty(PlayerPrefs.saved);
        Assert.Contains("texts: coins 0 | vbucks 0\n", Host.screen());
        Assert.Contains("buttons: buy knight (locked), buy green (locked), buy pirate (locked), play", Host.screen());
        Host.press("exit");
        Assert.Contains("texts: coins 0 | vbucks 0\n", Host.screen());
        Host.open(1);
        Assert.True(shown("coupon"));
    }

    [Fact]
    public void coupon_47362_pays_once_and_retires_the_button()
    {
        Host.open(1);
        int ads = InterstitialAd.shown;
        // The 9 is cleared before 47362 is typed, and the one submit shows one ad.
        type("coupon", "9", "clear", "4", "7", "3", "6", "2", "submit");
        Assert.Equal(ads + 1, InterstitialAd.shown);
        Host.press("ok");
        Assert.True(shown("start"));
        Assert.Equal("CouponValid=1 MoneyAmount=10000 coinsamount=1000", saved());
        Host.open(1);
        Assert.False(shown("coupon"));
    }

    [Fact]
    public void coupon_00501_gives_vbucks_and_other_codes_fail()
    {
        Host.open(1);
        type("coupon", "0", "0", "5", "0", "1", "submit", "ok");
        Assert.Equal("CouponValid=1 MoneyAmount=0 coinsamount=150", saved());
        PlayerPrefs.DeleteAll();
        Host.open(1);
        int ads = InterstitialAd.shown;
        // Leaving off the two leading zeros fails, so the typed digits count, not their numeric
        // value.
        type("coupon", "5", "0", "1", "submit");
        Assert.True(shown("failure") && !shown("success"));
        Host.press("close");
        Assert.False(shown("failure") || shown("keypad"));
        // With the failed submit above, three submits follow the count read, yet only two ads are
        // counted, so not every submit shows one.
        type("coupon", "submit", "submit");
        Assert.Equal(ads + 2, InterstitialAd.shown);
    }

    [Fact]
    public void choosing_a_character_sets_its_key_alone()
    {
        Host.open(6);
        Host.press("knight");
        // Each choice writes all seven character keys, with 1 only on the chosen one.
        Assert.Equal("foxCH=0 greenCH=0 knightCH=1 ninjaCH=0 pirateCH=0 rougeCH=0 sensaiCH=0", saved());
        Host.press("ninja");
        Assert.Equal("foxCH=0 greenCH=0 knightCH=0 ninjaCH=1 pirateCH=0 rougeCH=0 sensaiCH=0", saved());
        Host.press("pirate");
        Assert.Equal("foxCH=0 greenCH=0 knightCH=0 ninjaCH=0 pirateCH=1 rougeCH=0 sensaiCH=0", saved());
    }
}
