// The kit's scenes: its main menu "MainMenu", its first level "Level_1" and a small second level
// "Level_2" with the exit back and a door on to the first-person part "FPS".
//
// Level_1 opens with a fade-in that keeps the game paused about 2 s ("frames 120"). The player
// spawns at the origin facing +Z. What the player can use stands on a ring around the spawn, one
// place every 28 degrees: "key D 15" turns the player one place to the right (1.4 degrees a frame,
// and 5 more frames after the key is let go), "key D 35" two places, 20 frames more for each place
// further; A turns to the left the same way. Looking at a thing shows its button; "key E" uses it.
// Clockwise from the front:
//    0  the zombie "Zombie" (2 units, in melee reach)
//   +1  the villager "Villager" (NPC: talk)          -1  a zombie spawned by NPCHandler (2 units)
//   +2  the door "Door" (OpenDoor)                    -2  the barrel "Barrel" (Dest, 2 units)
//   +3  the gate "Gate" (its wing is a ChildDoor)     -3  the warp door "WarpDoor" to Level_2
//   +4  the locked door "LockedDoor" (ClosedDoor)     -4  the Yes/No box "Shortcut" (to Level_2)
//   +5  a row of items (nearest first): Heal_item,   -5  the OK box "Notice"
//       TT_item, Clin_item, Candle x2, Bronze_key     -6  the comment "Statue"
//   +6  the save point "SaveStone"
// Further off: the well "Well" of the find-place quest 9 units behind the spawn ("key S 75"), the
// guard's start point, the signpost with a floating label ahead, and five cameras (Cam5 behind the
// well, nearest after "key S 150"). Screen spots to tap (x y): the inventory button 77 316, its
// cells 589 97 (then +141 in x; second row y 248), its right arrow 1139 136 (one-row layout
// 1139 71), the attack button 1160 468, the character button 77 172, the touch joystick 180 480
// (forward). Space strikes in melee. Escape pauses.
using System;
using UnityEngine;

public static partial class Scenes
{
    static partial void RegisterKit()
    {
        Engine.Scenes["MainMenu"] = KitMainMenu;
        Engine.Scenes["Level_1"] = KitLevel1;
        Engine.Scenes["Level_2"] = KitLevel2;
    }

    static void KitMainMenu()
    {
        KitManager();
        Get<MainMen>(Obj("MainMenu", Vector3.zero, typeof(MainMen))).LargeMen = Style();
    }

    static void KitLevel1()
    {
        GameObject manager = KitLevelBase(Mode.SmallBottomLine, false);
        Multilevel levels = (Multilevel)manager.AddComponent(typeof(Multilevel));
        levels.Level_1name = "Level_1";
        levels.Level_2name = "Level_2";
        FadeIn fade = (FadeIn)manager.AddComponent(typeof(FadeIn));
        fade.background = Tex("Black");
        fade.LevelToLoadAfterFadeout = "Level_2";

        PlaceItems place = Get<PlaceItems>(Obj("PlaceItems", Vector3.zero, typeof(PlaceItems)));
        // The two pickups that can be equipped: TT_item (item 10) a melee weapon, Clin_item (item 11)
        // a fire spell; both go to the right hand.
        place.PlaceForItem1 = place.PlaceForItem2 = "RightHand";
        place.Item1 = Engine.Prefab("TT");
        place.Item2 = Engine.Prefab("Clin");
        place.Item1ID = 10;
        place.Item2ID = 11;
        place.ItemType[1] = 1;
        place.ItemType[2] = 2;
        place.AttackSound[1] = new AudioClip { name = "SwordSwing" };
        place.AttackSound[2] = new AudioClip { name = "FireCast" };
        AttackButton attack = Get<AttackButton>(Obj("AttackButton", Vector3.zero, typeof(AttackButton)));
        attack.ButtonInsertX = 0.85f;
        attack.ButtonInsertY = 0.55f;
        attack.NullGUI = Style();

        StatsBars bars = Get<StatsBars>(Obj("StatsBars", Vector3.zero, typeof(StatsBars)));
        bars.UsingExp = true;
        bars.BarTexture = Tex("Bar");
        bars.HPLineTexture = Tex("HPLine");
        bars.MPLineTexture = Tex("MPLine");
        bars.XPLineTexture = Tex("XPLine");
        bars.SkillPoints = Tex("SkillPoint");
        Get<Skills>(Obj("Skills", Vector3.zero, typeof(Skills))).CharacterPortrait = Tex("Hero");
        Get<CustomJoystick>(Obj("Joystick", Vector3.zero, typeof(CustomJoystick))).JoystickBase = Tex("Joystick");
        Fireballs fire = Get<Fireballs>(Obj("Fireballs", Vector3.zero, typeof(Fireballs)));
        fire.FireBall = Effect("FireBall", typeof(FireballFly));
        fire.Explosion = Effect("Explosion");
        fire.Dust = Effect("Dust");
        fire.Blood = Effect("Blood");
        Get<SignsController>(Obj("Signs", Vector3.zero, typeof(SignsController))).Sign = Tex("TalkSign");

        // The conversation: the villager's greeting (1) leads to more words (2, no pause) or to
        // the dance (3, an animated interaction); the guard has a line of its own (4).
        Obj("Conversation", Vector3.zero, typeof(ConversationController));
        KitReply(1, "Hello, traveller. The zombies came at night.", "Привет, путник. Зомби пришли ночью.",
            new[] { "Tell me more", "Расскажи ещё" }, 2, new[] { "Show me your dance", "Покажи свой танец" }, 3);
        KitReply(2, "Bring two candles, clear the road. The west door leads on.", "Принеси две свечи, очисти дорогу. Западная дверь ведёт дальше.",
            new[] { "Back", "Назад" }, 1, new[] { "Goodbye", "До свидания" }, 0).NoPause = true;
        KitReply(3, "Watch this!", "Смотри!", new[] { "Nice", "Здорово" }, 0, new[] { "Back", "Назад" }, 1);
        KitReply(4, "I guard this village.", "Я охраняю деревню.", new[] { "Goodbye", "До свидания" }, 0, new string[2], 0);
        Camera danceCam = KitCamera("DanceCam", new Vector3(2, 2, 3), false);
        danceCam.transform.LookAt(Vector3.up);
        danceCam.enabled = false;
        GameObject dance = Obj("DanceSpot", Vector3.zero, typeof(AnimatedInteractions));
        AnimatedInteractions animated = Get<AnimatedInteractions>(dance);
        animated.ActiveIfConversationState = 3;
        animated.InteractionCamera = danceCam;
        animated.AnimationName = "Dance";
        animated.AnimationValue = 1;
        Obj("DancePlace", Vector3.zero).transform.parent = dance.transform;

        // The ring (see the top of the file).
        KitMonster(KitSpot("Zombie", "Monster", 0, 2), 10, 100);
        Get<NPCTalk>(KitMonster(KitSpot("Villager", "NPC", 1, 3.2f, typeof(NPCTalk)), 100, 10)).ConversationStateIfTalk = 1;
        // The doors' leaves swing with them (seen in "world").
        GameObject door = KitSpot("Door", "OpenDoor", 2, 3.2f, typeof(OpenCloseDoor));
        Obj("DoorLeaf", door.transform.position + Vector3.right * 0.8f).transform.parent = door.transform;
        GameObject gate = Obj("Gate", KitPlace(3, 3.2f), typeof(OpenCloseDoor));
        KitSpot("GateWing", "ChildDoor", 3, 3.2f).transform.parent = gate.transform;
        Obj("GateLeaf", gate.transform.position + Vector3.right * 0.8f).transform.parent = gate.transform;
        KitSpot("LockedDoor", "ClosedDoor", 4, 3.2f);
        string[] row = { "Heal_item", "TT_item", "Clin_item", "Candle", "Candle", "Bronze_key" };
        for (int i = 0; i < row.Length; i++) KitSpot(row[i], "Item", 5, 2 + 0.35f * i, 0.2f);
        KitSpot("SaveStone", "SaveGame", 6, 3.2f);
        KitSpot("Barrel", "Dest", -2, 2, typeof(Destructble));
        GameObject warp = KitSpot("WarpDoor", "WarpZone", -3, 3.2f, typeof(WarpExitController));
        warp.transform.rotation = Quaternion.LookRotation(-warp.transform.position);
        Get<WarpExitController>(warp).DoorNumber = 1;
        Get<WarpExitController>(warp).LevelToLoad = "Level_2";
        MessBox shortcut = Get<MessBox>(KitSpot("Shortcut", "MessBox", -4, 3.2f, typeof(MessBox)));
        shortcut.CommentLang0 = "Take the shortcut to the second level?";
        shortcut.CommentLang1 = "Пойти коротким путём на второй уровень?";
        shortcut.TwoOptions = true;
        shortcut.LevelToLoad = "Level_2";
        MessBox notice = Get<MessBox>(KitSpot("Notice", "MessBox", -5, 3.2f, typeof(MessBox)));
        notice.CommentLang0 = "The bridge is out. Go by the west door.";
        notice.CommentLang1 = "Мост разрушен. Идите через западную дверь.";
        Comment statue = Get<Comment>(KitSpot("Statue", "Comment", -6, 3.2f, typeof(Comment)));
        statue.CommentLang0 = "An old statue of the village founder.";
        statue.CommentLang1 = "Старая статуя основателя деревни.";

        // Characters: the NPCHandler zombie stands at place -1, the guard away from the ring.
        NPCHandler handler = KitCharacters();
        handler.NPCStartPonts[0] = Obj("ZombieStart", KitPlace(-1, 2));
        handler.NPCStartPonts[1] = Obj("GuardStart", new Vector3(-6, 0, 6));

        // Quests: two candles (quest 0), the well (quest 1), a zombie killed (quest 2), which shows
        // the reward chest.
        QuestFindItem candles = Get<QuestFindItem>(Obj("QuestCandles", Vector3.zero, typeof(QuestFindItem)));
        candles.ItemID = 37;
        candles.NowManyItemsToCollect = 2;
        candles.ActiveAtStart = true;
        candles.QestID = 0;
        candles.SetQestStateIfComplited = 1;
        candles.ItemPortrait = Tex("CandleQuest");
        QuestFindPlace well = Get<QuestFindPlace>(Obj("Well", new Vector3(0, 0, -9), typeof(QuestFindPlace)));
        well.IDOfQuest = 1;
        well.SetQuestValue = 1;
        QuestKillMonsters zombies = Get<QuestKillMonsters>(Obj("QuestZombies", Vector3.zero, typeof(QuestKillMonsters)));
        zombies.MonsterName = "Zombie";
        zombies.NowManyMonstersToKill = 1;
        zombies.ActiveAtStart = true;
        zombies.QestID = 2;
        zombies.SetQestStateIfComplited = 1;
        zombies.MonsterPortrait = Tex("ZombieQuest");
        GameObject chest = Obj("RewardChest", new Vector3(4, 0, -4), typeof(QuestDependedObject));
        Get<QuestDependedObject>(chest).IdOfQuest = 2;
        Get<QuestDependedObject>(chest).QuestState = 1;
        Get<QuestDependedObject>(chest).AndAfter = true;
        Obj("Reward", chest.transform.position).transform.parent = chest.transform;

        // Cameras: the nearest of five is on, each aimed one unit above the player.
        CamControl cams = Get<CamControl>(Obj("CamControl", Vector3.zero, typeof(CamControl)));
        cams.Cam1 = KitCamera("Cam1", new Vector3(0, 3, -5), true);
        cams.Cam2 = KitCamera("Cam2", new Vector3(15, 3, 0), true);
        cams.Cam3 = KitCamera("Cam3", new Vector3(-15, 3, 0), true);
        cams.Cam4 = KitCamera("Cam4", new Vector3(0, 3, 15), true);
        cams.Cam5 = KitCamera("Cam5", new Vector3(0, 3, -13), true);
        FloatingTxt label = Get<FloatingTxt>(Obj("Signpost", new Vector3(0, 1, 6), typeof(MeshRenderer), typeof(FloatingTxt)));
        label.FloatingTextENG = "Village";
        label.FloatingTextRUS = "Деревня";
    }

    static void KitLevel2()
    {
        KitLevelBase(Mode.TalkingCharacter, true);
        KitCharacters();
        Camera cam = KitCamera("Camera", new Vector3(0, 3, -5), false);
        cam.transform.rotation = Quaternion.Euler(20, 0, 0);
        // The exit back: the player comes out at it facing +Z, the sign ahead; "key S 40" steps
        // back so that the door is ahead.
        WarpExitController exit = Get<WarpExitController>(KitSpot("WarpDoor", "WarpZone", 0, 0, typeof(WarpExitController)));
        exit.DoorNumber = 1;
        exit.LevelToLoad = "Level_1";
        // One place to the right ("key D 15"), a door on to the first-person part.
        WarpExitController fps = Get<WarpExitController>(KitSpot("FpsDoor", "WarpZone", 1, 3.2f, typeof(WarpExitController)));
        fps.DoorNumber = 2;
        fps.LevelToLoad = "FPS";
        Comment sign = Get<Comment>(KitSpot("Sign", "Comment", 0, 3.2f, typeof(Comment)));
        sign.CommentLang0 = "The road back is the door behind you.";
        sign.CommentLang1 = "Дорога назад - дверь позади вас.";
    }

    // The main menu's and the levels' settings: scene names, save and load, store size, look.
    static GameObject KitManager()
    {
        GameObject g = Obj("GameManager", Vector3.zero, typeof(UMStats), typeof(UMLang));
        UMStats s = Get<UMStats>(g);
        s.MainMenuName = "MainMenu";
        s.FirstLevelName = "Level_1";
        s.UseSaveLoad = true;
        s.StoreItems = 3;
        s.ButtonPicture = Tex("Button");
        s.Frame = Tex("Frame");
        return g;
    }

    // What both levels hold: stats, items, save and load, the player's spawn, the message line,
    // the interactor, the inventory (one row in Level_2) and the pause menu.
    static GameObject KitLevelBase(Mode lineMode, bool oneLineInventory)
    {
        GameObject g = KitManager();
        foreach (Type t in new[] { typeof(UMHar), typeof(UMItems), typeof(UMSaveLoad), typeof(CharacterInteractor) }) g.AddComponent(t);
        UMItems items = Get<UMItems>(g);
        for (int i = 1; i <= 40; i++)
            typeof(UMItems).GetField("ItemPic_" + i).SetValue(items, Tex(i == 10 ? "Weapon_TT" : i == 11 ? "Spell_Clin" : i == 20 ? "HealPotion" : i == 21 ? "BigHealPotion"
                : i == 22 ? "ManaPotion" : i == 37 ? "CandleIcon" : i == 39 ? "Bullets" : "Item_" + i));
        Get<Connector>(Obj("Connector", Vector3.zero, typeof(Connector))).PlayerPrefab = KitPlayer();
        UMMessageLine line = Get<UMMessageLine>(Obj("MessageLine", Vector3.zero, typeof(UMMessageLine)));
        line.LineMode = lineMode;
        line.Background = Tex("TalkBackground");
        line.Character = Tex("TalkCharacter");
        InventoryUP inv = Get<InventoryUP>(Obj("InventoryUP", Vector3.zero, typeof(InventoryUP)));
        inv.OneLineInvent = oneLineInventory;
        inv.Inventory = Tex("Bag");
        inv.ArrowLeft = Tex("ArrowLeft");
        inv.ArrowRight = Tex("ArrowRight");
        inv.PlaceForItem = Tex("Cell");
        InGameMen men = Get<InGameMen>(Obj("InGameMen", Vector3.zero, typeof(InGameMen)));
        men.InGameSaveOption = true;
        men.MenGUI = Style();
        return g;
    }

    // The player: third-person control (its own TakeDamage) casting from a ray point, melee from
    // its weapon point, items mounted on its right hand.
    static GameObject KitPlayer()
    {
        GameObject p = Engine.Prefab("Player");
        p.tag = "Player";
        p.AddComponent<CharacterController>();
        p.AddComponent<Animator>();
        ThirdPersonDirectControl control = p.AddComponent<ThirdPersonDirectControl>();
        control.RayObjO = Engine.Prefab("RayPoint");
        control.CloseCombatDamageDealer = "WeaponPoint";
        Obj("WeaponPoint", new Vector3(0, 0.5f, 0.3f)).transform.parent = p.transform;
        Obj("RightHand", new Vector3(0.4f, 1, 0.2f)).transform.parent = p.transform;
        return p;
    }

    // The characters NPCHandler spawns, saves and loads: 0 a zombie, 1 the guard.
    static NPCHandler KitCharacters()
    {
        NPCHandler h = Get<NPCHandler>(Obj("NPCHandler", Vector3.zero, typeof(NPCHandler)));
        h.NPCPrefabs[0] = KitMonster(KitPrefabSpot("Zombie", "Monster"), 10, 10);
        h.NPCPrefabs[1] = KitMonster(KitPrefabSpot("Guard", "NPC", typeof(NPCTalk)), 100, 10);
        Get<NPCTalk>(h.NPCPrefabs[1]).ConversationStateIfTalk = 4;
        return h;
    }

    static GameObject KitPrefabSpot(string name, string tag, params Type[] components)
    {
        GameObject g = Engine.Prefab(name);
        g.tag = tag;
        foreach (Type t in components) g.AddComponent(t);
        SphereCollider c = g.AddComponent<SphereCollider>();
        c.radius = 0.7f;
        c.center = Vector3.up;
        return g;
    }

    // A thing on the ring around the spawn: at a place (28 degrees each, + clockwise) and a
    // distance, on the ground, its sphere collider one unit up where the interactor's ray passes.
    static Vector3 KitPlace(int place, float distance)
    {
        double a = place * 28 * Math.PI / 180;
        return new Vector3(distance * (float)Math.Sin(a), 0, distance * (float)Math.Cos(a));
    }

    static GameObject KitSpot(string name, string tag, int place, float distance, float radius, params Type[] components)
    {
        GameObject g = Obj(name, KitPlace(place, distance), components);
        g.tag = tag;
        SphereCollider c = g.AddComponent<SphereCollider>();
        c.radius = radius;
        c.center = Vector3.up;
        return g;
    }

    static GameObject KitSpot(string name, string tag, int place, float distance, params Type[] components)
    {
        return KitSpot(name, tag, place, distance, 0.7f, components);
    }

    static GameObject KitMonster(GameObject g, float hp, int experience)
    {
        Monster m = (Monster)(g.GetComponent<Monster>() ?? g.AddComponent(typeof(Monster)));
        m.HP = hp;
        m.Experience = experience;
        return g;
    }

    static ReplyAndAnswers KitReply(int state, string en, string ru, string[] answer1, int to1, string[] answer2, int to2)
    {
        ReplyAndAnswers r = Get<ReplyAndAnswers>(Obj("Reply_" + state, Vector3.zero, typeof(ReplyAndAnswers)));
        r.StartThisReply = state;
        r.Portrait = new[] { Tex(state == 4 ? "GuardPortrait" : "VillagerPortrait"), Tex("Portrait") };
        r.ReplyTextLang0 = en;
        r.ReplyTextLang1 = ru;
        r.ButtonName_1 = answer1;
        r.ReplyIfPressed_1 = to1;
        r.ButtonName_2 = answer2;
        r.ReplyIfPressed_2 = to2;
        return r;
    }

    // A camera tagged MainCamera (the enabled one is the main camera), aimed at the player when
    // it follows.
    static Camera KitCamera(string name, Vector3 position, bool follows)
    {
        GameObject g = Obj(name, position, typeof(Camera));
        g.tag = "MainCamera";
        if (follows) g.AddComponent<CamLookingTo>();
        return Get<Camera>(g);
    }
}
