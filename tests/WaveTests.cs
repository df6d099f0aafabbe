// The wave game played as a user plays it, from the example's scenes: the
// menu, the waves, the pigeon's drops, the touch button and the upgrades.
using System.Linq;
using UnityEngine;
using Xunit;

public class WaveTests
{
    // A player whose earlier runs saved these values (PlayerPrefs key, value, ...) opens the menu.
    static void Saved(params object[] keysAndValues)
    {
        // Reads keysAndValues as alternating key and value, so ("CoinsItem_9", 2) sets one int.
        // Each value is unboxed with (int), so it must be passed as an int literal and not as a
        // long or a float.
        Harness.Start("Men");
        for (int i = 0; i < keysAndValues.Length; i += 2) PlayerPrefs.SetInt((string)keysAndValues[i], (int)keysAndValues[i + 1]);
        // The menu is started again with keepPrefs: true after the values are set, so it comes up
        // with them already in place.
        Harness.Start("Men", keepPrefs: true);
        Runner.Frames(1);
    }

    /// <summary>
    /// Runner.Click reports whether a button with that text was found. The assert turns a missing
    /// button into a failure that names it, where the click would otherwise pass quietly.
    /// </summary>
    static void Click(string text) { Assert.True(Runner.Click(text), "no button " + text); }

    // From the main menu to a wave of a level.
    static void Wave(int level, int wave)
    {
        Click("Play");
        Click("Level " + level);
        Click("Wave " + level + "-" + wave);
        Runner.Frames(2);
        // Level 1 plays in scene "Game" and level n in "Game_(n-1)", so Wave(3, 2) expects
        // "Game_2". Two frames pass first so the load has happened before the check.
        Assert.Equal(level == 1 ? "Game" : "Game_" + (level - 1), Application.loadedLevelName);
    }

    // The waves a player can pick in a level, or null when the level can't be chosen.
    static string[] WavesOf(int level)
    {
        Click("Play");
        // A false click means no "Level n" button was drawn, and callers read that as a locked
        // level and turn it into -1.
        if (!Runner.Click("Level " + level)) return null;
        // Only the last drawn frame is searched, so this lists the wave buttons the level screen
        // showed right after the click.
        return GUI.LastFrame.Where(d => d.Kind == "button" && d.Text.StartsWith("Wave")).Select(d => d.Text).ToArray();
    }

    // n drops a reload apart: the pigeon passes one target of the row a drop.
    static void Bomb(int n)
    {
        for (int i = 0; i < n; i++)
        {
            // Space is pressed once per drop, and 100 frames pass before the next press, the
            // spacing the callers count on to hit one target per drop.
            Runner.Key("Space");
            Runner.Frames(100);
        }
    }

    static void Continue()
    {
        Click("Continue");
        Runner.Frames(2);
        // Continue must bring the player back to the menu scene "Men", where the progress checks
        // that follow read their values.
        Assert.Equal("Men", Application.loadedLevelName);
    }

    static int Count(string kind, string text) { return GUI.LastFrame.Count(d => d.Kind == kind && d.Text == text); }

    static void TapOn(string texture)
    {
        // First throws if that texture was not drawn in the last frame, so a hidden tile fails the
        // test here. The tap lands on the centre of the tile's rect.
        Rect r = GUI.LastFrame.First(d => d.Kind == "texture" && d.Text == texture).Rect;
        Runner.Tap(r.center.x, r.center.y);
    }

    static GameObject Find(string name) { return GameObject.Find(name); }

    /// <summary>
    /// The pigeon is looked up by name on every access, so it follows the pigeon of whichever scene
    /// is running.
    /// </summary>
    static Transform Pigeon { get { return Find("Pigeon").transform; } }

    static void StartScene(string scene)
    {
        Harness.Start(scene);
        Runner.Frames(1);
    }

    [Fact]
    public void WaveButtonLoadsItsWave()
    {
        StartScene("Men");
        Click("Play");
        Assert.False(Harness.Drawn("button", "Level 2"));
        Click("Level 1");
        Assert.False(Harness.Drawn("button", "Wave 1-2"));
        Click("Wave 1-1");
        Runner.Frames(1);
        Assert.Equal("Game", Application.loadedLevelName);
        // The x and y of LevelAndWave carry the level and wave that were picked, here 1 and 1.
        Assert.Equal((1f, 1f), (EventHandler.LevelAndWave.x, EventHandler.LevelAndWave.y));
    }

    [Fact]
    public void WaveSceneKeepsItsTargetsAndMessage()
    {
        Saved("CoinsItem_9", 2);
        Wave(1, 3);
        Assert.NotNull(Find("Level_1_3"));
        // Only the picked wave's object is present, and the other waves' objects of level 1 are
        // absent.
        Assert.All(new[] { 1, 2, 4, 5 }, w => Assert.Null(Find("Level_1_" + w)));
        Assert.True(Harness.Drawn("label", "They became faster and bigger!"));
        Assert.Equal(new[] { 2, 3, 2 }, new[] { "Hipster", "HipsterG", "Granny" }.Select(t => Count("texture", t)));
        // The 2 + 3 + 2 target textures drawn above add up to the 7 expected as MaxMonsters.
        Assert.Equal(7, BasicResMod.MaxMonsters);
    }

    [Fact]
    public void DropOnTargetScores()
    {
        StartScene("Game");
        Runner.Key("Space");
        Runner.Frames(10);
        // One drop onto the first target gives 15 for the hit minus 5 for the drop, which is 10.
        // Ammo falls from 10 to the "9" checked below.
        Assert.Equal(15 - 5, CoinsHandler.CurScore);
        Assert.Equal(1, CoinsHandler.CoinsTotal);
        Assert.Equal("Nan", Find("Hipster_1").tag);
        Assert.Equal(90, Find("Hipster_1").GetComponent<Monster>().HP);
        // Three targets are present at the start, and one fewer remain after the hit.
        Assert.Equal(2, EventHandler.TotalTargets);
        Assert.Equal(2, Count("texture", "Hipster"));
        Assert.True(Harness.Drawn("label", "You got that terrifying beast!"));
        Assert.True(Harness.Drawn("label", "9"));
        Assert.True(UMSounds.Source.isPlaying);
    }

    [Fact]
    public void ClearedWaveEndsWithStarsAndCountsOnce()
    {
        StartScene("Men");
        Wave(1, 1);
        Bomb(3);
        Assert.Equal(100, Stat.MenState);
        // Three drops that each hit give 3 x 15 - 3 x 5 = 30, the same 30 later saved as
        // BestScore_1.
        Assert.Equal(3 * 15 - 3 * 5, CoinsHandler.CurScore);
        Assert.All(new[] { 1, 2, 3 }, i => Assert.NotNull(Find("Star_" + i)));
        Assert.False(Harness.Drawn("texture", "DropButton"));
        Continue();
        // Item[9] is the cleared-wave count stored under the key "CoinsItem_9". Clearing 1-1 from
        // none raises it to 1.
        Assert.Equal(1, CoinsHandler.Item[9]);
        Assert.Equal(30, PlayerPrefs.GetInt("BestScore_1"));
    }

    [Fact]
    public void BoughtUpgradeStaysAndChangesPlay()
    {
        Saved("CoinsTotal", 150);
        Click("Upgrades");
        TapOn("BuyAmmo");
        Assert.Equal(1, CoinsHandler.Item[1]);
        Harness.Start("Game", keepPrefs: true);
        Runner.Frames(1);
        // The 150 saved coins minus the first ammo level's price of 100 leave 50. The bought level
        // raises the starting ammo label from 10 to 20.
        Assert.Equal(50, CoinsHandler.CoinsTotal);
        Assert.True(Harness.Drawn("label", "20"));
    }

    [Fact]
    public void TouchButtonDrops()
    {
        StartScene("Game");
        // Placed at (0.85, 0.6) of the 1280x720 screen, 10% of its width wide.
        Assert.Equal("(x:1088, y:432, w:128, h:128)", GUI.LastFrame.First(d => d.Text == "DropButton").Rect.ToString());
        Assert.True(Harness.Drawn("label", "10"));
        TapOn("DropButton");
        Runner.Frames(10);
        Assert.True(Harness.Drawn("label", "9"));
        Assert.Equal(2, EventHandler.TotalTargets);
    }

    [Fact]
    public void WaveButtonsUnlockByClearedWaves()
    {
        // (cleared waves, level, waves it offers; -1 when the level can't be chosen)
        foreach ((int cleared, int level, int waves) in new[] { (0, 1, 1), (4, 1, 5), (4, 2, -1), (5, 2, 1), (9, 2, 5), (9, 3, -1), (10, 3, 1), (14, 3, 5) })
        {
            Saved("CoinsItem_9", cleared);
            // Each level has five waves, and level n opens after 5 x (n - 1) cleared waves,
            // offering one wave more than those cleared beyond that, up to five. For example, 9
            // cleared gives level 2 five waves and level 3 none. Each row calls Saved, so each row
            // starts from a fresh menu.
            Assert.Equal(waves, WavesOf(level)?.Length ?? -1);
        }
    }

    [Fact]
    public void ReplayingAClearedWaveGrantsNothing()
    {
        Saved("CoinsItem_9", 3);
        Wave(1, 1);
        Bomb(3);
        Continue();
        // Replaying an already cleared wave leaves the count at 3. Only wave 1-4, the next
        // uncleared one, raises it to 4 and stores it.
        Assert.Equal(3, CoinsHandler.Item[9]);
        Wave(1, 4);
        Bomb(5);
        Continue();
        Assert.Equal(4, PlayerPrefs.GetInt("CoinsItem_9"));
    }

    [Fact]
    public void PauseAndExitLeaveWithoutProgress()
    {
        StartScene("Men");
        Wave(1, 1);
        Bomb(1);
        Runner.Key("Escape");
        Click("Resume");
        // The state stays 0 during play. In the other tests, 100 marks a cleared wave and 101 an
        // end from running out of ammo.
        Assert.Equal(0, Stat.MenState);
        Runner.Frames(50);
        Runner.Key("Escape");
        // A second Escape after resuming brings back the pause menu with its Exit button.
        Assert.True(Harness.Drawn("button", "Exit"));
        Runner.Frames(50);
        Runner.Key("Escape");
        Runner.Frames(1);
        // The menu works again after leaving by a second Escape.
        Assert.True(Harness.Drawn("button", "Play"));
        Wave(1, 1);
        Runner.Key("Escape");
        Click("Exit");
        Runner.Frames(2);
        Assert.True(Harness.Drawn("button", "Play"));
        // Leaving by Exit in the middle of a wave grants no cleared wave and writes no best score.
        Assert.Equal(0, CoinsHandler.Item[9]);
        Assert.False(PlayerPrefs.HasKey("BestScore_1"));
    }

    [Fact]
    public void OutOfAmmoEndsTheRound()
    {
        // Turned off the row of targets, every drop misses; the eleventh press finds no ammo.
        StartScene("Game");
        // Holding D for 90 frames turns the pigeon about a quarter turn, just as holding A for 90
        // frames turns it to forward.x -1 further down, so its drops miss the row.
        Runner.Key("D", 90);
        Runner.Key("Space", 1100);
        Assert.Equal(101, Stat.MenState);
        Assert.Equal(3, EventHandler.TotalTargets);
        // Ten missed drops at 5 each give -50, and no target is removed.
        Assert.Equal(-50, CoinsHandler.CurScore);
        Assert.True(Harness.Drawn("label", "Oh no! You run out of ammo!"));
        Assert.False(Harness.Drawn("texture", "DropButton"));
        Click("Back to menu");
        Runner.Frames(2);
        Assert.True(Harness.Drawn("button", "Play"));
        // Ending by running out of ammo grants no cleared wave.
        Assert.Equal(0, CoinsHandler.Item[9]);
    }

    [Fact]
    public void UpgradeLevelsSetAmmoReloadAndSpeed()
    {
        // (ammo, reload, speed levels; ammo left after Space held 110 frames; top speed)
        foreach ((int ammo, int reload, int speed, int left, float top) in new[] { (1, 1, 1, 20 - 2, 2.5f), (5, 3, 3, 40 - 5, 4f) })
        {
            Saved("CoinsItem_1", ammo, "CoinsItem_2", reload, "CoinsItem_3", speed);
            Harness.Start("Game", keepPrefs: true);
            Runner.Frames(1);
            float z = Pigeon.position.z;
            Runner.Key("W", 51);
            // The distance along z after W is held for 51 frames, less a fixed offset, must match
            // the row's top speed to two decimals: 2.5 at speed level 1 and 4 at level 3.
            Assert.Equal(top, Pigeon.position.z - z - 0.014f, 2);
            Runner.Key("Space", 110);
            // Held Space drains ammo by as many drops as the reload level allows in 110 frames:
            // two at reload level 1 from 20 ammo, and five at level 3 from 40.
            Assert.True(Harness.Drawn("label", left.ToString()), "ammo " + left);
        }
    }

    [Fact]
    public void PigeonTurnsByKeysAndAwayFromWalls()
    {
        // Straight at the wall ahead (the left ray hits first), it stays in the ring of walls.
        StartScene("Game");
        Runner.Key("W", 1000);
        // Holding W for 1000 frames must not carry the pigeon more than 13 away from (0, 1, 6),
        // the centre the ring of walls is measured from.
        Assert.InRange(Vector3.Distance(Pigeon.position, new Vector3(0, 1, 6)), 0, 13);
        StartScene("Game");
        Runner.Key("A", 90);
        Assert.Equal(-1, Pigeon.forward.x, 2);
        Runner.Key("D", 180);
        // 180 more frames of D turn the pigeon half round, from forward.x -1 to +1.
        Assert.Equal(1, Pigeon.forward.x, 2);
        // Along +X to the wall on its right (z below the ring's centre): it turns left, to +Z.
        Runner.Key("W", 500);
        Assert.InRange(Pigeon.position.z, 2.5f, 6);
        Assert.InRange(Vector3.Distance(Pigeon.position, new Vector3(0, 1, 6)), 0, 13);
    }

    [Fact]
    public void StarsFollowEachWavesThresholds()
    {
        Saved("CoinsItem_9", 11);
        Wave(3, 2);
        Bomb(5);
        // Five cars: 5 x 15 - 5 x 5 = 50, over wave 3-2's 10 and 40 but not its 54 (1-1 gives three
        // stars for 30).
        Assert.Equal(50, CoinsHandler.CurScore);
        Assert.NotNull(Find("Star_2"));
        Assert.Null(Find("Star_3"));
        Assert.True(Harness.Drawn("label", "You are a hero!"));
        Assert.Equal("Car", Find("Car_1").tag);
    }

    [Fact]
    public void DucksBreakWithDust()
    {
        Saved("CoinsItem_9", 8);
        Wave(2, 4);
        Assert.Equal(5, Count("texture", "Duck"));
        Bomb(1);
        Assert.Equal("Nan", Find("Duck_1").tag);
        Assert.Equal(10, Find("Duck_1").GetComponent<Destructble>().ObjectHP);
        Assert.True(Fireballs.Dusts[0].GetComponent<ParticleSystem>().isPlaying);
        Assert.True(Harness.Drawn("label", "Traitors must be punished!"));
        // Engine.Errors must stay empty across the duck hit and its dust.
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SimplePriceRisesByLevelUpToMax()
    {
        Saved("CoinsTotal", 650);
        Click("Upgrades");
        foreach (string price in new[] { "200", "300", "Max" })
        {
            TapOn("BuyAmmo");
            Runner.Frames(1);
            Assert.True(Harness.Drawn("label", price), price);
        }
        // 650 - 100 - 200 - 300 leaves 50 after three ammo levels. The third level is the last, so
        // the tile is then hidden.
        Assert.Equal((3, 50), (CoinsHandler.Item[1], CoinsHandler.CoinsTotal));
        Assert.False(Harness.Drawn("texture", "BuyAmmo"));
        TapOn("BuyReload");
        Runner.Frames(1);
        Assert.Equal(0, CoinsHandler.Item[2]);
        // The first reload level costs more than the 50 coins left, so the purchase is refused and
        // its level stays 0.
        Assert.True(Harness.Drawn("label", "Not enough coins!"));
    }

    [Fact]
    public void NormalChainOpensAtPrerequisiteLevelOrMore()
    {
        Saved("CoinsTotal", 200);
        Click("Upgrades");
        // The feather tile is not drawn until the speed upgrade reaches level 2.
        Assert.False(Harness.Drawn("texture", "FeatherIcon"));
        Saved("CoinsTotal", 200, "CoinsItem_3", 2);
        Click("Upgrades");
        TapOn("FeatherIcon");
        Click("Buy");
        // The first feather step costs 150, taking 200 down to 50. The second step then fails on
        // those 50, and the level stays at 1.
        Assert.Equal((1, 50), (CoinsHandler.Item[4], CoinsHandler.CoinsTotal));
        TapOn("FeatherIcon");
        Click("Buy");
        Runner.Frames(1);
        Assert.Equal(1, CoinsHandler.Item[4]);
        Assert.True(Harness.Drawn("label", "Not enough of coins"));
        // The last step bought, the tile shows "Max" and its screen's Buy no more.
        Saved("CoinsTotal", 400, "CoinsItem_4", 1);
        Click("Upgrades");
        TapOn("FeatherIcon");
        Click("Buy");
        Runner.Frames(1);
        // With 400 coins at level 1, one buy reaches level 2. The tile then shows Max, and the Buy
        // button is gone.
        Assert.True(CoinsHandler.Item[4] == 2 && Harness.Drawn("label", "Max") && !Harness.Drawn("button", "Buy"));
    }

    [Fact]
    public void PauseStopsThePigeonAndTheTouchButtonUntilResume()
    {
        StartScene("Game");
        Runner.Key("Escape");
        Runner.Frames(1);
        Vector3 at = Pigeon.position;
        // (1152, 496) is the centre of the drop button's 128 x 128 rect at 1088, 432: 1088 + 64
        // and 432 + 64.
        Runner.Tap(1152, 496);
        Runner.Frames(10);
        Assert.True(UMStats.Paused && Time.timeScale == 0 && Pigeon.position == at);
        Assert.False(Harness.Drawn("texture", "DropButton"));
        // The tap while paused dropped nothing, since all three targets remain. After Resume the
        // same tap removes one.
        Assert.Equal(3, EventHandler.TotalTargets);
        Click("Resume");
        Runner.Frames(1);
        Runner.Tap(1152, 496);
        Runner.Frames(10);
        Assert.Equal(2, EventHandler.TotalTargets);
    }

    [Fact]
    public void TextsFollowTheSceneLanguage()
    {
        // Stat.Lang as a scene whose Stat is set to Russian gives it.
        Harness.Start("Game");
        // Lang is set after Start but before the first frame, so the first texts drawn are already
        // Russian.
        Stat.Lang = 1;
        Runner.Frames(1);
        Assert.True(Harness.Drawn("label", "Они идут что бы забрать наш парк!"));
        Runner.Key("Space");
        Runner.Frames(10);
        Assert.True(Harness.Drawn("label", "Ты победил этого ужасного монстра!"));
        Harness.Start("Men");
        // The menu scene is started anew, so the language is set again for it before its first
        // frame.
        Stat.Lang = 1;
        Runner.Frames(1);
        Assert.True(Harness.Drawn("button", "Играть"));
    }
}
