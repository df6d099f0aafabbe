// The wave game's scenes: the menu "Men" and the parks "Game", "Game_1" and "Game_2", each park
// holding the five waves (Level_x_y objects with their targets) of its level.
using System;
using UnityEngine;

public static partial class Scenes
{
    static partial void RegisterWave()
    {
        Engine.Scenes["Men"] = Men;
        Engine.Scenes["Game"] = () => Park(1);
        Engine.Scenes["Game_1"] = () => Park(2);
        Engine.Scenes["Game_2"] = () => Park(3);
    }

    // Targets of each wave by type (Hipster, HipsterG, Granny, then type 4: ducks in level 2, cars
    // in level 3), the counts EventHandler sets in LevelTargets.
    static readonly int[,,] WaveTargets =
    {
        { { 3, 0, 0, 0 }, { 3, 2, 0, 0 }, { 2, 3, 2, 0 }, { 1, 1, 3, 0 }, { 3, 3, 3, 0 } },
        { { 2, 2, 2, 0 }, { 1, 3, 1, 0 }, { 3, 4, 3, 0 }, { 0, 0, 0, 5 }, { 3, 3, 4, 0 } },
        { { 3, 3, 0, 0 }, { 0, 0, 0, 5 }, { 0, 0, 7, 0 }, { 3, 2, 3, 0 }, { 4, 4, 4, 0 } },
    };

    // The menu: main (state 0), level choice (1), upgrades (2), the waves of level 1-3 (11-13).
    static void Men()
    {
        WaveManager(typeof(EventHandler));
        Button("UniButton (Play)", 0, 1, "Play", "Играть", 0.4f, 0.3f);
        Button("UniButton (Upgrades)", 0, 2, "Upgrades", "Улучшения", 0.4f, 0.45f);
        Button("UniButton (1_Level_choise)", 1, 11, "Level 1", "Уровень 1", 0.4f, 0.2f);
        Button("UniButton (2_Level_choise)", 1, 12, "Level 2", "Уровень 2", 0.4f, 0.35f);
        Button("UniButton (3_Level_choise)", 1, 13, "Level 3", "Уровень 3", 0.4f, 0.5f);
        Button("UniButton (Back_Levels)", 1, 0, "Back", "Назад", 0.4f, 0.8f);
        for (int l = 1; l <= 3; l++)
        {
            for (int w = 1; w <= 5; w++)
                Button("UniButton_(Wave_" + l + "_" + w + ")", 10 + l, 25 + l * 5 + w, "Wave " + l + "-" + w, "Волна " + l + "-" + w, 0.4f, 0.05f + 0.13f * (w - 1));
            Button("UniButton (Back_Waves_" + l + ")", 10 + l, 1, "Back", "Назад", 0.4f, 0.8f);
        }
        Tile("Ammo", UpgradeSys.Simple, 1, 0.05f, "Ammo: 10, 20, 30, 40 drops", "Боезапас: 10, 20, 30, 40 бомб").UpgrLvlAndMaxLvl = new Vector2(0, 3);
        Tile("Reload", UpgradeSys.Simple, 2, 0.27f, "Reload: 2, 1.5, 1, 0.5 s", "Перезарядка: 2, 1,5, 1, 0,5 с").UpgrLvlAndMaxLvl = new Vector2(0, 3);
        Tile("Speed", UpgradeSys.Simple, 3, 0.49f, "Top speed: 2, 2.5, 3, 4", "Скорость: 2, 2,5, 3, 4").UpgrLvlAndMaxLvl = new Vector2(0, 3);
        // A Normal chain of two steps on item 4; its first step needs speed level 1 or more.
        for (int step = 1; step <= 2; step++)
        {
            UniUpgrade f = Tile("Feather", UpgradeSys.Normal, 4, 0.72f, "Golden feathers (step 1 needs speed 1)", "Золотые перья (шаг 1 после скорости 1)");
            f.UpgradeID = step;
            f.UpgradeCost = 150;
            f.UpgrLvlAndMaxLvl = new Vector2(step, 2);
            f.PreviousSkillAndLvl = step == 1 ? new Vector2(3, 1) : new Vector2(-1, 0);
        }
        Button("UniButton (Back_Upgrades)", 2, 0, "Back", "Назад", 0.8f, 0.85f);
    }

    // A park of level 1-3; started on its own (not from the menu) it plays the level's first wave.
    static void Park(int level)
    {
        if (EventHandler.LevelAndWave.x != level) EventHandler.LevelAndWave = new Vector2(level, 1);
        string fifth = level == 2 ? "Duck" : "Car";
        GameObject m = WaveManager(typeof(UMSounds), typeof(EventHandler));
        Get<UMSounds>(m).Sounds = new[] { new AudioClip { name = "Drop" } };
        Get<EventHandler>(m).HipsterType = new[] { Tex("Hipster"), Tex("HipsterG"), Tex("Granny"), Tex("Hipster4"), Tex(fifth) };
        // Each wave's targets stand on the ground in a row from the pigeon's start along its flight.
        string[] tags = { "Hipster", "HipsterG", "Granny", fifth };
        for (int w = 1; w <= 5; w++)
        {
            Transform wave = Obj("Level_" + level + "_" + w, Vector3.zero).transform;
            for (int t = 0, z = 0; t < 4; t++)
                for (int i = 1; i <= WaveTargets[level - 1, w - 1, t]; i++, z++)
                {
                    GameObject g = Obj(tags[t] + "_" + i, new Vector3(0, 0, z), typeof(SphereCollider));
                    g.tag = tags[t];
                    if (t < 3) g.AddComponent(typeof(Monster));
                    else if (level == 2) g.AddComponent(typeof(Destructble));
                    g.transform.parent = wave;
                }
        }
        // The pigeon flies 1 unit above them; its drops fall from a point below it, looking down.
        GameObject p = Obj("Pigeon", new Vector3(0, 1, 0), typeof(Animator), typeof(Controls));
        Controls c = Get<Controls>(p);
        c.AnimatorSet = Get<Animator>(p);
        c.LRRays = new[] { Child("Ray_L", p, Vector3.zero, Quaternion.Euler(0, -30, 0)), Child("Ray_R", p, Vector3.zero, Quaternion.Euler(0, 30, 0)) };
        c.ShitStartPoint = Child("DropPoint", p, new Vector3(0, -0.1f, 0), Quaternion.Euler(90, 0, 0)).transform;
        for (int i = 0; i < 3; i++) c.PigeonShit[i] = Obj("Drop_" + (i + 1), p.transform.position);
        // Walls: a closed ring of spheres around the park.
        for (int k = 0; k < 20; k++)
        {
            double a = k * Math.PI / 10;
            GameObject wall = Obj("Wall_" + (k + 1), new Vector3(16 * (float)Math.Sin(a), 1, 6 + 16 * (float)Math.Cos(a)), typeof(SphereCollider));
            wall.tag = "Wall";
            Get<SphereCollider>(wall).radius = 3;
        }
        // The move stick at the lower left: forward speeds up, sideways turns.
        Get<CustomJoystick>(Obj("MoveStick", Vector3.zero, typeof(CustomJoystick))).JoystickBase = Tex("MoveStick");
        MTButtons b = Get<MTButtons>(Obj("MTButtons", Vector3.zero, typeof(MTButtons)));
        b.ButtonsWorkingAtStart = true;
        b.ButtonPlaces[0] = new Vector2(0.85f, 0.6f);
        b.ButtonsPic[0] = Tex("DropButton");
        EndLevelStars s = Get<EndLevelStars>(Obj("EndLevelStars", Vector3.zero, typeof(EndLevelStars)));
        for (int i = 0; i < 3; i++) s.Stars[i] = Obj("Star_" + (i + 1), new Vector3(i - 1, 3, 0));
        Button("UniButton (Continue)", 100, 200, "Continue", "Продолжить", 0.4f, 0.4f);
        Button("UniButton (Out_of_ammo)", 101, 201, "Back to menu", "В меню", 0.4f, 0.4f);
        Button("UniButton (Resume)", 400, 0, "Resume", "Вернуться", 0.4f, 0.3f);
        Button("UniButton (Exit)", 400, 405, "Exit", "Выход", 0.4f, 0.45f);
        if (level == 2)
        {
            // Ducks break through Destructble, which casts dust from Fireballs' pools.
            Fireballs f = Get<Fireballs>(Obj("Fireballs", Vector3.zero, typeof(Fireballs)));
            f.FireBall = Effect("Fireball", typeof(FireballFly));
            f.Explosion = Effect("Explosion");
            f.Dust = Effect("Dust");
            f.Blood = Effect("Blood");
        }
    }

    // Language, coins, styles and the message line, then the given components (the line starts
    // before EventHandler, which shows the wave's message).
    static GameObject WaveManager(params Type[] more)
    {
        GameObject g = Obj("GameManager", Vector3.zero, typeof(Stat), typeof(CoinsHandler), typeof(UMStats), typeof(UMMessageLine));
        foreach (Type t in more) g.AddComponent(t);
        CoinsHandler c = Get<CoinsHandler>(g);
        c.CoinPic = Tex("Coin");
        c.CantBuyUpgradeText = new[] { "Not enough coins!", "Недостаточно монет!" };
        UMStats u = Get<UMStats>(g);
        u.ButtonPicture = Tex("Button");
        u.Frame = Tex("Frame");
        return g;
    }

    static void Button(string name, int show, int set, string en, string ru, float x, float y)
    {
        UniButton b = Get<UniButton>(Obj(name, Vector3.zero, typeof(UniButton)));
        b.ShowOnMenState = show;
        b.SetMenState = set;
        b.ButtonText = new[] { en, ru };
        b.InsertPoint = new Vector2(x, y);
        b.ButtonStyle = Style();
    }

    // An upgrade tile in the upgrades state; its buy button is the texture "Buy" + name.
    static UniUpgrade Tile(string name, UpgradeSys system, int item, float y, string en, string ru)
    {
        UniUpgrade u = Get<UniUpgrade>(Obj("UniUpgrade (" + name + ")", Vector3.zero, typeof(UniUpgrade)));
        u.UpgradeSystem = system;
        u.ShowOnMenState = 2;
        u.UpgradeItemNo = item;
        u.UpgradeCost = 100;
        u.UpgradeText = new[] { en, ru };
        u.InsertPoint = new Vector2(0.05f, y);
        u.ButtonStyle = Style();
        u.Ramka = Tex("Frame");
        u.UpgradeButton = Tex("Buy" + name);
        u.UpgradeEachLevel = Tex("Level");
        u.UpgradeItemIcon = Tex(name + "Icon");
        return u;
    }

    static GameObject Child(string name, GameObject parent, Vector3 local, Quaternion rotation)
    {
        GameObject g = Obj(name, parent.transform.position + local);
        g.transform.parent = parent.transform;
        g.transform.localRotation = rotation;
        return g;
    }
}
