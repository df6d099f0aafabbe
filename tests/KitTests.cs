// The kit's menus, levels and cameras played through the example's scenes "MainMenu",
// "Level_1" and "Level_2" as a user plays them, then the rules they rest on.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the example's scenes through Runner's keys, taps and clicks. It then checks the game's
/// static state (UMHar, UMItems, UMQuests, UMStats), what GUI.LastFrame drew and objects found by
/// name. Each helper pairs an input with frames for it to take effect: eleven after a tap,
/// fifty-five after a swing, one after each E press or click. Every test opens with Harness.Start,
/// directly or through Level, which resets the statics and, unless keepPrefs is true, clears
/// PlayerPrefs. The load tests restart into MainMenu with the file kept, so only what was saved
/// carries over. Pixel spots assume the 1280 × 720 screen that Harness sets.
/// </summary>
public class KitTests
{
    // A scene started fresh; Level_1 is played past its fade-in, which keeps the game paused ~2 s.
    static void Level(string scene = "Level_1", bool keepPrefs = false)
    {
        Harness.Start(scene, keepPrefs);
        Runner.Frames(scene == "Level_1" ? 120 : 2);
    }

    // Turns the player k places of Level_1's ring (28 degrees each, right for k > 0) and lets the
    // turn run out.
    static void Face(int k)
    {
        // Holds the key for 20 frames per place less 5, then lets 6 frames pass: k = 5 holds D for
        // 95 frames, k = -2 holds A for 35, and k = 0 only waits.
        if (k != 0) Runner.Key(k > 0 ? "D" : "A", 20 * Math.Abs(k) - 5);
        Runner.Frames(6);
    }

    static void Use(int times = 1)
    {
        // Each E press gets a frame of its own before the next, so Use(5) is five separate presses
        // over five frames.
        for (int i = 0; i < times; i++) { Runner.Key("E"); Runner.Frames(1); }
    }

    /// <summary>
    /// Fails at once, with the button text as the message, when Runner.Click finds nothing to
    /// click; otherwise it runs one frame.
    /// </summary>
    static void Click(string text) { Assert.True(Runner.Click(text), text); Runner.Frames(1); }
    static void Tap(float x, float y) { Runner.Tap(x, y); Runner.Frames(11); }
    static void Melee() { Runner.Key("Space"); Runner.Frames(55); }
    // Screen spots: the inventory button, its cells (1-4 top row, 5-8 below), its right arrow in
    // the two-row and one-row layouts, the attack button.
    static void Inventory() { Tap(77, 316); }
    /// <summary>
    /// Four columns 141 px apart from x = 589: n = 1 gives (589, 97), n = 4 gives (1012, 97), n = 5
    /// gives (589, 248) and n = 8 gives (1012, 248).
    /// </summary>
    static void Cell(int n) { Tap(589 + 141 * ((n - 1) % 4), n <= 4 ? 97 : 248); }
    /// <summary>
    /// The arrow sits at y = 136 with two rows of cells and at y = 71 with one row, as Level_2
    /// shows it.
    /// </summary>
    static void Right(bool oneRow = false) { Tap(1139, oneRow ? 71 : 136); }
    static void Attack() { Tap(1160, 468); }

    /// <summary>
    /// A text counts as shown whether the last frame drew it as a label or as a button.
    /// </summary>
    static bool Shows(string text) { return Harness.Drawn("label", text) || Harness.Drawn("button", text); }
    static bool Texture(string name) { return Harness.Drawn("texture", name); }
    static Rect Where(string texture) { return GUI.LastFrame.Find(d => d.Kind == "texture" && d.Text == texture).Rect; }
    static GameObject Find(string name) { return GameObject.Find(name); }
    static Monster Mob(string name) { return Find(name).GetComponent<Monster>(); }
    static Vector3 At(string name) { return Find(name).transform.position; }
    /// <summary>
    /// The damage reaches the player's TakeDamage by SendMessage as a float, followed by one frame.
    /// </summary>
    static void Hurt(float damage) { Connector.Player.SendMessage("TakeDamage", damage); Runner.Frames(1); }

    [Fact]
    public void MainMenuPicksTheLanguageAndStartsANewGame()
    {
        // A game played: a level gained, items taken, a quest done; then back to the main menu.
        Level();
        // The swing kills the zombie for a level, and five places on, five uses take the items
        // that finish quest 0.
        Melee();
        Face(5);
        Use(5);
        Runner.Key("Escape");
        Click("Exit");
        Assert.True(UMHar.PlayerLevel == 2 && UMItems.Item[20] == 1 && UMQuests.CheckQuest(0) == 1);
        Assert.True(Shows("Language") && Shows("English"));
        Click("Русский");
        Assert.True(Shows("Новая Игра") && Shows("Загрузить") && Shows("Магазин") && Shows("Опции") && Shows("Выход"));
        Click("Загрузить");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Click("Новая Игра");
        Runner.Frames(1);
        Assert.Equal("Level_1", Application.loadedLevelName);
        // New Game takes back the level, items and quest from the play above, but keeps Lang at 1,
        // the value the Русский choice left.
        Assert.True(UMHar.PlayerLevel == 1 && UMItems.Item[20] == 0 && UMQuests.CheckQuest(0) == 0 && UMStats.Lang == 1);
    }

    [Fact]
    public void EscapePausesTheLevelAndDeathShowsItsMenu()
    {
        Level();
        Runner.Key("Escape");
        // Escape pauses through both the flag and the time scale; Continue, after one more frame,
        // puts both back.
        Assert.True(UMStats.Paused && Time.timeScale == 0 && Shows("Pause") && Shows("Save Game"));
        Click("Continue");
        Runner.Frames(1);
        Assert.True(!UMStats.Paused && Time.timeScale == 1 && !Shows("Pause"));
        Hurt(100);
        Runner.Frames(60);
        // 100 damage and 60 frames bring up the death menu, which also keeps the game paused.
        Assert.True(InGameMen.DeathMenShow && UMStats.Paused && Shows("Death"));
        Click("Exit");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void SaveThenLoadFromTheMainMenuBringsTheGameBack()
    {
        Level();
        // Takes the items at place 5, equips the first cell, loses 10 HP and walks a little, so
        // position, HP, items and the held item all differ from a fresh start.
        Face(5);
        Use(6);
        Inventory();
        Cell(1);
        Hurt(10);
        Runner.Key("W", 5);
        Runner.Frames(6);
        Vector3 place = Connector.Player.transform.position;
        float hp = UMHar.PlayerHP;
        Runner.Key("Escape");
        Click("Save Game");
        Assert.True(Shows("Game saved"));

        // The restart resets every static but keeps the prefs file, so everything checked below
        // has to come back from the save.
        Harness.Start("MainMenu", true);
        Runner.Frames(1);
        Click("English");
        Click("Load Game");
        Runner.Frames(15);
        Assert.Equal("Level_1", Application.loadedLevelName);
        Assert.True(Vector3.Distance(place, Connector.Player.transform.position) < 0.01f);
        Assert.Equal(new[] { 1, 1, 1, 2 }, new[] { UMItems.Item[10], UMItems.Item[11], UMItems.Item[20], UMItems.Item[37] });
        // HP must equal the saved value exactly and be below 100, so it was loaded rather than
        // reset.
        Assert.True(UMItems.CheckKey(1) == 1 && UMHar.PlayerHP == hp && hp < 100 && UMQuests.CheckQuest(0) == 1);
        // The item equipped at the save is on its mount again.
        Assert.Equal(1, PlaceItems.ItemInRightHand);
        Assert.Equal("RightHand", Find("TT(Clone)").transform.parent.name);
        // A mount not yet in the scene: the saved item waits for it, then goes on it.
        Harness.Start("MainMenu", true);
        Runner.Frames(1);
        Click("Load Game");
        // The mount name is changed on the scene's PlaceItems between the click and the load's
        // frames, before any object named Saddle exists.
        Scenes.Get<PlaceItems>(Find("PlaceItems")).PlaceForItem1 = "Saddle";
        Runner.Frames(15);
        new GameObject("Saddle");
        Runner.Frames(11);
        // No errors were logged while the item waited, and it ended under Saddle once that object
        // appeared.
        Assert.True(Engine.Errors.Count == 0 && Find("TT(Clone)").transform.parent.name == "Saddle");
    }

    [Fact]
    public void AKilledMonsterGivesExperienceThatLevelsUpAndBarsFollowTheStats()
    {
        Level();
        Hurt(20);
        // The HP bar is HP × 0.002 × 1280 pixels wide, so 80 HP would give 204.8 px; one pixel of
        // slack is allowed.
        Assert.True(UMHar.PlayerHP < 100 && Math.Abs(Where("HPLine").width - UMHar.PlayerHP * 0.002f * 1280) < 1);
        Melee();
        Runner.Frames(1);
        Assert.True(Mob("Zombie").HP <= 0);
        // One kill reaches level 2 here, with a skill point, HP refilled to 100 and 125 needed for
        // the next level.
        Assert.True(UMHar.PlayerLevel == 2 && UMHar.FreeSkillPoints == 1 && UMHar.PlayerHP == 100 && UMHar.ExpToNextLevel == 125);
        // With HP back at 100, the bar is 0.2 × 1280 = 256 px wide.
        Assert.True(Texture("SkillPoint") && Math.Abs(Where("HPLine").width - 0.2f * 1280) < 1);
    }

    [Fact]
    public void TheInventoryOpensOnItsButtonAndATapUsesTheItem()
    {
        Level();
        Face(5);
        Use();
        Hurt(30);
        float hp = UMHar.PlayerHP;
        Inventory();
        Assert.True(Texture("Cell") && Texture("HealPotion") && Shows("1"));
        Cell(1);
        // Using the potion heals exactly 25 and spends the only one, leaving its count at 0.
        Assert.True(UMHar.PlayerHP == hp + 25 && UMItems.Item[20] == 0 && Shows("Health + 25"));
        // A finger held on the cell uses the item once.
        UMItems.GiveItem(2, 20);
        Hurt(60);
        hp = UMHar.PlayerHP;
        // A finger held 5 frames on cell 1 heals 25 once and spends one of the two potions,
        // leaving 1.
        Runner.Tap(589, 97, 5);
        Runner.Frames(11);
        Assert.True(UMHar.PlayerHP == hp + 25 && UMItems.Item[20] == 1);
    }

    [Fact]
    public void AnEquippedSpellShowsTheAttackButtonWhichCastsAFireballWithItsSound()
    {
        Level();
        Face(5);
        Use(3);
        UMItems.GiveItem(1, 22);
        Inventory();
        Cell(2);
        Assert.True(Find("Clin(Clone)").activeInHierarchy && Texture("Spell_Clin"));
        // From place 5, four places back is place 1, the villager the fireball hits.
        Face(-4);
        Attack();
        Runner.Frames(80);
        // One cast leaves MP at 90 and the villager at 90 HP, with sound 2 playing.
        Assert.True(PlaceItems.AS[2].isPlaying && UMHar.PlayerMP == 90 && Mob("Villager").HP == 90);
        Assert.Contains(Fireballs.Explosions, e => e.GetComponent<ParticleSystem>().isPlaying);
        Cell(4);
        // The mana potion's 50 on top of 90 MP stops at 100.
        Assert.True(UMHar.PlayerMP == 100 && Shows("Mana + 50"));
    }

    [Fact]
    public void KeysMoveAndTurnAndSpaceHitsWhatIsInReach()
    {
        Level();
        Runner.Key("W", 5);
        Runner.Frames(6);
        // Five frames of W take the player 1.1 to 1.3 along z, and fifteen of S bring it back to
        // about 0.
        Assert.InRange(Connector.Player.transform.position.z, 1.1f, 1.3f);
        Runner.Key("S", 15);
        Runner.Frames(6);
        Assert.InRange(Connector.Player.transform.position.z, -0.01f, 0.01f);
        Face(-2);
        // The player is back near the origin, so the barrel's own normalized position serves as
        // the direction to it.
        Assert.True(Vector3.Dot(Connector.Player.transform.forward, At("Barrel").normalized) > 0.999f);
        Melee();
        // The first swing plays the dust pool's first effect at the barrel; the second destroys
        // it.
        Assert.True(Fireballs.Dusts[0].GetComponent<ParticleSystem>().isPlaying && Fireballs.Dusts[0].transform.position == At("Barrel"));
        Melee();
        Assert.Null(Find("Barrel"));
        // A swing at nothing is over: turned past the other zombie, it does not land.
        float other = Mob("Zombie(Clone)").HP;
        Melee();
        Face(2);
        Assert.Equal(other, Mob("Zombie(Clone)").HP);
        // Back at place 0, the next swing kills the zombie standing there.
        Melee();
        Assert.True(Mob("Zombie").HP <= 0);
        // Blood keeps a cursor of its own: the first blood is the pool's first.
        Assert.True(Fireballs.Bloods[0].GetComponent<ParticleSystem>().isPlaying && Fireballs.Bloods[0].transform.position == At("Zombie"));
        Hurt(5);
        Assert.True(UMHar.PlayerHP < 100);
        // Without its weapon object the player casts the spell from its head.
        Harness.Start("Level_1");
        // The change is made on the prefab before the level's first frame, so the spawned player
        // carries it.
        Scenes.Get<Connector>(Find("Connector")).PlayerPrefab.GetComponent<ThirdPersonDirectControl>().CloseCombatDamageDealer = "Staff";
        Runner.Frames(120);
        // Attack is called directly with 10 and 2; 60 frames later the cast has cost 10 MP and
        // logged no errors.
        Connector.Player.GetComponent<ThirdPersonDirectControl>().Attack(10, 2);
        Runner.Frames(60);
        Assert.True(UMHar.PlayerMP == 90 && Engine.Errors.Count == 0);
    }

    [Fact]
    public void TheNearestCameraIsOnAndAimedAboveThePlayer()
    {
        Level();
        AssertCamera("Cam1");
        // Walking back for 150 frames makes Cam5 the nearest camera.
        Runner.Key("S", 150);
        Runner.Frames(6);
        AssertCamera("Cam5");
    }

    static void AssertCamera(string name)
    {
        // Of Cam1 to Cam5, only the named camera may be enabled.
        for (int i = 1; i <= 5; i++) Assert.Equal("Cam" + i == name, Find("Cam" + i).GetComponent<Camera>().enabled);
        Transform cam = Find(name).transform;
        // The aim point is one unit above the player's position, within about 2.6 degrees.
        Assert.True(Vector3.Dot(cam.forward, (Connector.Player.transform.position + Vector3.up - cam.position).normalized) > 0.999f);
    }

    [Fact]
    public void LookingAtAThingShowsItsButtonAndEUsesIt()
    {
        Level();
        // Each Face(1) moves one place on: talk, door, gate, locked door, item, save point,
        // statue, sign, then two more places to the warp.
        Face(1);
        Assert.True(Shows("Talk") && Texture("TalkSign"));
        Face(1);
        Assert.True(Shows("Open/Close"));
        Use();
        Assert.True(At("DoorLeaf").z < At("Door").z - 0.7f);
        Use();
        // The second use leaves the leaf past 0.7 along x instead.
        Assert.True(At("DoorLeaf").x > At("Door").x + 0.7f);
        Face(1);
        Use();
        Assert.True(At("GateLeaf").z < At("Gate").z - 0.7f);
        Face(1);
        Use();
        Assert.True(Shows("Its locked"));
        Face(1);
        Assert.True(Shows("Take"));
        Use();
        Assert.True(UMItems.Item[20] == 1 && Find("Heal_item") == null);
        Face(1);
        Use();
        // The save point stores SaveSlot 1 as a float.
        Assert.True(Shows("Game saved") && PlayerPrefs.GetFloat("SaveSlot") == 1);
        Face(1);
        Use();
        Assert.True(Shows("An old statue of the village founder."));
        Face(1);
        Use();
        Assert.True(Shows("The bridge is out. Go by the west door.") && Shows("OK"));
        Click("OK");
        Face(2);
        Use();
        Runner.Frames(1);
        Assert.Equal("Level_2", Application.loadedLevelName);
        // The warp puts the player exactly on WarpDoor in Level_2.
        Assert.Equal(At("WarpDoor"), Connector.Player.transform.position);
    }

    [Fact]
    public void MessagesShowInTheLanguageOnTheLineInABoxAndOverVisibleThings()
    {
        Harness.Start("MainMenu");
        Runner.Frames(1);
        Click("Русский");
        Click("Новая Игра");
        Runner.Frames(120);
        Assert.True(Shows("Деревня"));
        // Six places left of the start reaches the statue.
        Face(-6);
        Use();
        GUIDraw line = GUI.LastFrame.Find(d => d.Text == "Старая статуя основателя деревни.");
        // The line is drawn below 80 % of the screen height, y > 576.
        Assert.True(line.Rect.y > 0.8f * 720);
        // The text is still up 295 frames after the use and gone 10 frames later.
        Runner.Frames(295);
        Assert.True(Shows("Старая статуя основателя деревни."));
        Runner.Frames(10);
        Assert.False(Shows("Старая статуя основателя деревни."));
        Face(1);
        Use();
        // One place on, the sign's text opens in a framed box that holds CustomPause until OK is
        // clicked.
        Assert.True(UMStats.CustomPause && Texture("Frame") && Shows("Мост разрушен. Идите через западную дверь."));
        Click("OK");
        Assert.False(UMStats.CustomPause || Shows("OK"));
        // Level_2's line is a talking character's.
        Level("Level_2");
        // Use right after Level_2 starts shows the talking character's line.
        Use();
        Assert.True(Texture("TalkBackground") && Texture("TalkCharacter") && Shows("The road back is the door behind you."));
    }

    [Fact]
    public void TalkingRunsTheConversationAndItsAnimatedScene()
    {
        Level();
        Face(1);
        Use();
        Assert.True(Texture("VillagerPortrait") && Shows("Hello, traveller. The zombies came at night.") && Shows("2. Show me your dance"));
        Runner.Frames(1);
        // The conversation's pause is seen one frame after it opens.
        Assert.True(UMStats.CustomPause && Time.timeScale == 0);
        Click("1. Tell me more");
        Runner.Frames(2);
        Assert.True(!UMStats.CustomPause && Time.timeScale == 1 && Shows("2. Goodbye"));
        Click("1. Back");
        Click("2. Show me your dance");
        // During the dance scene a held W does not move the player, who stays at the origin facing
        // forward.
        Runner.Key("W", 10);
        Assert.True(UMStats.CutSc && Connector.Player.transform.position == Vector3.zero && Connector.Player.transform.forward == Vector3.forward);
        Assert.True(Camera.main.name == "DanceCam" && ThirdPersonDirectControl.animator.GetInteger("Dance") == 1);
        Click("1. Nice");
        Runner.Frames(1);
        // Nice ends the scene: the cut-scene flag clears, Cam1 is the main camera again, Dance is
        // 0 and the character controller is back on.
        Assert.True(!UMStats.CutSc && Camera.main.name == "Cam1" && ThirdPersonDirectControl.animator.GetInteger("Dance") == 0 && Connector.CahrCont.enabled);
        Assert.Equal(0, ConversationController.ConversationState);
    }

    [Fact]
    public void QuestsFollowItemsPlacesAndKillsAndShowTheirObjects()
    {
        Level();
        Face(5);
        Use(5);
        Runner.Frames(1);
        Assert.True(UMQuests.CheckQuest(0) == 1 && Shows("2/2"));
        Face(-5);
        Assert.Null(Find("Reward"));
        Melee();
        // 130 frames pass one 125-frame quest count, after which the kill quest is done and its
        // Reward appears.
        Runner.Frames(130);
        Assert.True(UMQuests.CheckQuest(2) == 1 && Shows("1/1") && Find("Reward") != null);
        Assert.Equal(0, UMQuests.CheckQuest(1));
        // Walking back for 75 frames reaches the place that completes quest 1.
        Runner.Key("S", 75);
        Assert.Equal(1, UMQuests.CheckQuest(1));
    }

    [Fact]
    public void CharactersSpawnAtTheirPointsAndFollowersComeAlong()
    {
        Level();
        // Each clone stands exactly on its start point.
        Assert.Equal(At("ZombieStart"), At("Zombie(Clone)"));
        Assert.Equal(At("GuardStart"), At("Guard(Clone)"));
        Mob("Guard(Clone)").FollowPlayer(true);
        Runner.Frames(200);
        // Once following, the guard is 1.9 to 2.1 units from the player after 200 frames.
        Assert.InRange(Vector3.Distance(At("Guard(Clone)"), Connector.Player.transform.position), 1.9f, 2.1f);
        // A spawned thing that is no character is left out of the followers, and the warp works.
        NPCHandler.CreatedNPC[2] = new GameObject("Cart");
        Face(-3);
        Use();
        Runner.Frames(2);
        // After the warp the zombie is gone, while the guard came along with GetStat(1) at 1.
        Assert.True(Application.loadedLevelName == "Level_2" && Find("Zombie(Clone)") == null && Mob("Guard(Clone)").GetStat(1) == 1);
        Runner.Key("W", 50);
        Runner.Frames(100);
        Assert.InRange(Vector3.Distance(At("Guard(Clone)"), Connector.Player.transform.position), 1.9f, 2.1f);
    }

    [Fact]
    public void TheLevelSpawnsThePlayerFadesInAndOutAndLoadsLevelsByNumber()
    {
        Harness.Start("Level_1");
        Runner.Frames(1);
        Assert.True(Find("Player(Clone)").tag == "Player" && Connector.Player.transform.position == Vector3.zero);
        // One frame in, the level is paused behind the fully black fade.
        Assert.True(UMStats.Paused && FadeIn.alpha == 1 && Texture("Black"));
        // 119 more frames make the 120 that Level waits: the pause has ended and the fade is under
        // way.
        Runner.Frames(119);
        Assert.True(!UMStats.Paused && FadeIn.alpha < 1);
        FadeIn.FadeInOut(1);
        Runner.Frames(200);
        // FadeInOut(1) ends 200 frames later in a cut scene with the screen black; Continue then
        // loads Level_2, while Multilevel.LoadLevel(1) loads Level_1.
        Assert.True(UMStats.CutSc && FadeIn.alpha == 1);
        Click("Continue");
        Assert.Equal("Level_2", Application.loadedLevelName);
        Multilevel.LoadLevel(1);
        Runner.Frames(1);
        Assert.Equal("Level_1", Application.loadedLevelName);
    }

    [Fact]
    public void TheCharacterButtonOpensTheStatsPanelUntilEscape()
    {
        Level();
        Tap(77, 172); // the character button
        // The panel sets both Skills.Shown and CustomPause and stops time.
        Assert.True(Skills.Shown && UMStats.CustomPause && Shows("Stats") && Time.timeScale == 0);
        Runner.Key("Escape");
        Runner.Frames(1);
        Assert.False(Skills.Shown || Shows("Stats"));
    }

    [Fact]
    public void TheLanguageChooserIsSkippedOnceALanguageIsStoredAlsoFromOptions()
    {
        Harness.Start("MainMenu");
        Runner.Frames(1);
        Click("English");
        Click("Options");
        // In Options the language button reads English and a click turns it to Russian, leaving
        // Lang at 1.
        Click("English");
        Assert.True(UMStats.Lang == 1 && Shows("Русский") && Shows("Назад"));
        Harness.Start("MainMenu", true);
        // With a language stored, the main menu opens straight in Russian, without the chooser.
        Runner.Frames(2);
        Assert.True(UMStats.Lang == 1 && Shows("Новая Игра") && !Shows("English"));
    }

    [Fact]
    public void TheStoreBrowsesItsItemsOptionsKeepTheCursorSpeedAndExitQuits()
    {
        Harness.Start("MainMenu");
        Runner.Frames(1);
        Click("English");
        Click("Store");
        // Five > clicks stop at index 3 and five < clicks stop at 0, so the list runs past neither
        // end.
        for (int i = 0; i < 5; i++) Click(">");
        Assert.Equal(3, MainMen.ItemInList);
        for (int i = 0; i < 5; i++) Click("<");
        Assert.Equal(0, MainMen.ItemInList);
        Click("Back");
        Click("Options");
        Click("Normal");
        Assert.True(Shows("Fast"));
        Click("Back");
        // Normal turns to Fast, and Back stores the option under Sens as the float 1.
        Assert.Equal(1, PlayerPrefs.GetFloat("Sens"));
        Runner.Key("Escape");
        // Escape in the main menu does not quit; Exit does, after the menu has had 10 frames.
        Assert.False(Engine.QuitRequested);
        Runner.Frames(10);
        Click("Exit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void HealingStopsAtMaxHealthAndAtFullHealthSaysSoKeepingTheItem()
    {
        Level();
        UMItems.GiveItem(2, 20);
        UMItems.GiveItem(1, 21);
        Hurt(5);
        Inventory();
        Cell(1);
        // 95 HP plus 25 stops at 100, and one of the two potions is spent.
        Assert.True(UMHar.PlayerHP == 100 && UMItems.Item[20] == 1 && Shows("Health + 25"));
        Cell(1);
        // At full health the potion is kept and a message says so.
        Assert.True(UMHar.PlayerHP == 100 && UMItems.Item[20] == 1 && Shows("You have a maximum health."));
        Hurt(60);
        float hp = UMHar.PlayerHP;
        Cell(2);
        // The big potion heals 50 and is used up.
        Assert.True(UMHar.PlayerHP == hp + 50 && UMItems.Item[21] == 0 && Shows("Health + 50"));
    }

    [Fact]
    public void TakeCountsTheItemLastLookedAtAndKeysAreFlags()
    {
        Level();
        Face(5);
        // The ray leaves the item; its Take button stays for a few frames.
        Runner.Key("A", 6);
        Click("Take");
        Assert.True(UMItems.Item[20] == 1 && Find("Heal_item") == null);
        Runner.Frames(6);
        Runner.Key("D", 6);
        Runner.Frames(6);
        Use(5);
        // Key 1 is taken at its place and key 2 stays unset.
        Assert.True(UMItems.CheckKey(1) == 1 && UMItems.CheckKey(2) == 0 && Find("Bronze_key") == null);
        UMItems.GiveKey(1);
        // Giving key 1 again still leaves Key[1] at 1.
        Assert.True(UMItems.Key[1] == 1 && UMItems.CheckKey(1) == 1);
    }

    [Fact]
    public void InventoryPagesRunToTheLastItemsInBothLayouts()
    {
        foreach (bool oneRow in new[] { false, true })
        {
            Level(oneRow ? "Level_2" : "Level_1");
            for (int i = 1; i <= 40; i++) UMItems.GiveItem(1, i);
            Inventory();
            for (int i = 0; i < 10; i++) Right(oneRow);
            // After ten right taps with forty items, Item_40 is shown and neither Item_32 (two
            // rows) nor Item_36 (one row) is.
            Assert.True(Texture("Item_40") && !Texture(oneRow ? "Item_36" : "Item_32"));
        }
    }

    [Fact]
    public void ATapUsesTheItemShownInTheTappedCellOnALaterPage()
    {
        Level();
        // Nine items: 1 to 7, then the potions 20 and 21; the big potion is on the second page.
        for (int i = 1; i <= 7; i++) UMItems.GiveItem(1, i);
        UMItems.GiveItem(1, 20);
        UMItems.GiveItem(1, 21);
        Hurt(60);
        float hp = UMHar.PlayerHP;
        Inventory();
        Right();
        Assert.True(Texture("BigHealPotion") && !Texture("Item_1"));
        Cell(1);
        // Cell 1 on that page uses the big potion: +50 HP and its count down to 0.
        Assert.True(UMHar.PlayerHP == hp + 50 && UMItems.Item[21] == 0);
        // A tap on a cell left empty fires nothing for the item a page change brings into it.
        Cell(8);
        // The tap at (435, 136) brings the HealPotion into cell 8; the earlier tap on that empty
        // cell must not use it.
        Tap(435, 136);
        Assert.True(Texture("HealPotion") && UMHar.PlayerHP == hp + 50 && UMItems.Item[20] == 1);
    }

    [Fact]
    public void PressingTheHeldItemFreesTheRightHand()
    {
        Level();
        Face(5);
        Use(3);
        Inventory();
        Cell(1);
        // Equipping item 1 puts TT in the right hand and shows the attack button.
        Assert.True(PlaceItems.ItemInRightHand == 1 && Find("TT(Clone)") != null && AttackButtonShown());
        Runner.Frames(10);
        Cell(2);
        Assert.True(PlaceItems.ItemInRightHand == 2 && Find("Clin(Clone)") != null);
        Runner.Frames(10);
        Cell(2);
        // Pressing cell 2 while its spell is held empties the hand, removes Clin and hides the
        // button.
        Assert.True(PlaceItems.ItemInRightHand == 0 && Find("Clin(Clone)") == null && !AttackButtonShown());
    }

    static bool AttackButtonShown()
    {
        // Looks for a drawing whose text is Button and that covers the spot Attack taps.
        return GUI.LastFrame.Exists(d => d.Text == "Button" && d.Rect.Contains(new Vector2(1160, 468)));
    }

    [Fact]
    public void AKillQuestCompletesWhenKillsPassItsTargetBetweenTwoCounts()
    {
        Level();
        // The quest counts every 2.5 s of play (125 frames); both zombies die between two counts.
        Runner.Frames(95);
        Face(-1);
        Melee();
        Face(1);
        Runner.Key("Space");
        Runner.Frames(30);
        // Both zombies are dead, but quest 2 is still open because no count has run since.
        Assert.True(Mob("Zombie").HP <= 0 && Mob("Zombie(Clone)").HP <= 0 && UMQuests.CheckQuest(2) == 0);
        Runner.Frames(130);
        // The next count finds 2 kills and completes the quest.
        Assert.Equal(2, QuestKillMonsters.KilledMonsters);
        Assert.Equal(1, UMQuests.CheckQuest(2));
    }

    [Fact]
    public void CharactersAreSavedAndLoadedWithTheLevelTheyAreOn()
    {
        Level();
        // Place 6 is the save point; it is used before the guard is made to follow.
        Face(6);
        Use();
        Mob("Guard(Clone)").FollowPlayer(true);
        Runner.Frames(200);
        Face(-9);
        // Nine places back, at place -3, is the warp to Level_2.
        Use();
        Runner.Frames(1);
        // Stepped back, the player has the follower ahead, in the interactor's ray.
        Runner.Key("S", 40);
        Runner.Frames(100);
        Runner.Key("Escape");
        Click("Save Game");
        // The guard's place is read after the second save, to compare with the loaded one.
        Vector3 guard = At("Guard(Clone)");

        Harness.Start("MainMenu", true);
        Runner.Frames(1);
        Click("English");
        Click("Load Game");
        // Loading brings back Level_2, the level of the last save.
        Assert.Equal("Level_2", Application.loadedLevelName);
        Assert.True(Vector3.Distance(guard, At("Guard(Clone)")) < 0.1f && Mob("Guard(Clone)").GetStat(1) == 1);
        Assert.Null(Find("Zombie(Clone)"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AYesNoBoxLoadsItsLevelOnlyOnYes()
    {
        Level();
        Face(-4);
        Use();
        // Place -4 asks the shortcut question, offering Yes and No but no OK.
        Assert.True(Shows("Take the shortcut to the second level?") && Shows("Yes") && !Shows("OK"));
        Click("No");
        Runner.Frames(1);
        Assert.True(Application.loadedLevelName == "Level_1" && !Shows("Yes"));
        // Place -5 is the plain sign; its OK keeps Level_1.
        Face(-1);
        Use();
        Click("OK");
        Runner.Frames(1);
        Assert.Equal("Level_1", Application.loadedLevelName);
        Face(1);
        Use();
        Click("Yes");
        Runner.Frames(1);
        Assert.Equal("Level_2", Application.loadedLevelName);
    }

    [Fact]
    public void AMonstersExperienceIsGivenOnce()
    {
        Level();
        Face(-1);
        Melee();
        // The first swing gives the clone's 10 experience.
        Assert.Equal(10, UMHar.CurrentExp);
        Melee();
        // A second hit drives its HP below 0 but adds no more experience.
        Assert.True(UMHar.CurrentExp == 10 && Mob("Zombie(Clone)").HP < 0);
    }

    [Fact]
    public void EveryFireballShotStartsAtTheStartSpeed()
    {
        Level();
        Face(5);
        Use(3);
        Inventory();
        Cell(2);
        Runner.Key("A", 25);
        Runner.Frames(6);
        // Five free flights, then the sixth shot takes the pool's first fireball again.
        for (int shot = 1; shot <= 6; shot++) { Attack(); Runner.Frames(shot < 6 ? 100 : 30); }
        Transform ball = Fireballs.FireBalls[0].transform;
        // Waits up to 60 frames for the reused ball to come within 3 units of the player, so it is
        // measured near its start.
        for (int i = 0; i < 60 && Vector3.Distance(ball.position, Connector.Player.transform.position) > 3; i++) Runner.Frames(1);
        Vector3 from = ball.position;
        Runner.Frames(10);
        // 1.3 to 1.7 units over 10 frames is about 0.15 a frame.
        Assert.InRange(Vector3.Distance(from, ball.position), 1.3f, 1.7f);
    }

    [Fact]
    public void TheTouchJoystickMovesTheThirdPersonPlayer()
    {
        Level();
        Runner.Tap(180, 480, 20);
        Runner.Frames(6);
        // 20 frames of touch on the stick and 6 more move the player 2.5 to 3.2 along z.
        Assert.InRange(Connector.Player.transform.position.z, 2.5f, 3.2f);
    }
}
