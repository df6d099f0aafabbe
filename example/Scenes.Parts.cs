// The kit's parts that play in scenes of their own: first-person control with its touch sticks and
// tap-to-aim ("FPS"), the arrow pad on the same first-person player ("Arrows"), the side camera with
// its view button and a hiding roof ("SideView"), and the duck pond ("Pond").
using System;
using UnityEngine;

public static partial class Scenes
{
    static partial void RegisterParts()
    {
        Engine.Scenes["FPS"] = PartsFps;
        Engine.Scenes["Arrows"] = PartsArrows;
        Engine.Scenes["SideView"] = PartsSideView;
        Engine.Scenes["Pond"] = PartsPond;
    }

    // UMStats and a first-person player at the origin facing +Z, hurt through DamageRes, its
    // camera at eye height.
    static void PartsFpsPlayer()
    {
        Obj("UMStats", Vector3.zero, typeof(UMStats));
        GameObject player = Obj("Player", Vector3.zero, typeof(CharacterController), typeof(FPSControl), typeof(DamageRes));
        player.tag = "Player";
        GameObject cam = Obj("PlayerCamera", new Vector3(0, 1.6f, 0), typeof(Camera));
        cam.tag = "MainCamera";
        cam.transform.parent = player.transform;
    }

    // The two sticks (the same base at the lower left: the move stick writes JoyInputX/Y, the
    // LeftJoy one JoyInputRX/RY for looking) and tap-to-aim with a monster ahead to the right,
    // labelled where it shows on screen; the HP bar at the top left.
    static void PartsFps()
    {
        PartsFpsPlayer();
        StatsBars bars = Get<StatsBars>(Obj("StatsBars", Vector3.zero, typeof(StatsBars)));
        bars.UsingMana = false;
        bars.BarTexture = Tex("Bar");
        bars.HPLineTexture = Tex("HPLine");
        Get<CustomJoystick>(Obj("MoveStick", Vector3.zero, typeof(CustomJoystick))).JoystickBase = Tex("MoveStick");
        CustomJoystick look = Get<CustomJoystick>(Obj("LookStick", Vector3.zero, typeof(CustomJoystick)));
        look.LeftJoy = true;
        look.JoystickBase = Tex("LookStick");
        Obj("TapToAim", Vector3.zero, typeof(TapToAim));
        GameObject monster = Obj("Monster", new Vector3(3, 1.6f, 10), typeof(SphereCollider), typeof(Monster), typeof(MeshRenderer), typeof(FloatingTxt));
        monster.tag = "Monster";
        Get<FloatingTxt>(monster).FloatingTextENG = "Monster";
    }

    // The arrow pad lies inside the sticks' base, so it has a scene of its own.
    static void PartsArrows()
    {
        PartsFpsPlayer();
        ArrowsJS arrows = Get<ArrowsJS>(Obj("Arrows", Vector3.zero, typeof(ArrowsJS)));
        arrows.ArrowU = Tex("ArrowU");
        arrows.ArrowL = Tex("ArrowL");
        arrows.ArrowR = Tex("ArrowR");
        arrows.ArrowD = Tex("ArrowD");
    }

    // A third-person player carrying a cannon, the side camera following it (touch button 0 at
    // the right edge switches to behind the cannon and back), and a roof 25 units ahead whose
    // mesh (labelled while seen) hides within 20 units of the player.
    static void PartsSideView()
    {
        Obj("UMStats", Vector3.zero, typeof(UMStats));
        GameObject player = Obj("Player", Vector3.zero, typeof(CharacterController), typeof(Animator), typeof(ThirdPersonDirectControl));
        player.tag = "Player";
        Get<ThirdPersonDirectControl>(player).RayObjO = Engine.Prefab("PlayerRay");
        GameObject cannon = Obj("Cannon", new Vector3(0, 1, 0));
        cannon.transform.parent = player.transform;
        MTButtons buttons = Get<MTButtons>(Obj("MTButtons", Vector3.zero, typeof(MTButtons)));
        buttons.ButtonsWorkingAtStart = true;
        buttons.ButtonPlaces[0] = new Vector2(0.9f, 0.3f);
        buttons.ButtonsPic[0] = Tex("CamChange");
        GameObject cam = Obj("SideCamera", new Vector3(15, 15, -1), typeof(Camera), typeof(SideCam));
        cam.tag = "MainCamera";
        SideCam side = Get<SideCam>(cam);
        side.CamModes = CamMode.FollowPlayer;
        side.Cannon = cannon;
        GameObject roof = Obj("Roof", new Vector3(0, 3, 25), typeof(HidingRoof));
        GameObject mesh = Obj("RoofMesh", new Vector3(0, 3, 25), typeof(MeshRenderer), typeof(FloatingTxt));
        mesh.transform.parent = roof.transform;
        Get<FloatingTxt>(mesh).FloatingTextENG = "Roof";
    }

    // A duck facing the shore 3 units ahead, a Standing duck on the shore's far side facing it,
    // and a hungry duck handed the food 10 units ahead, as a level script would hand it.
    static void PartsPond()
    {
        Obj("Duck", Vector3.zero, typeof(Animator), typeof(DuckBehavor));
        Obj("Shore", new Vector3(0, 0, 3), typeof(SphereCollider)).tag = "Terrain";
        GameObject standing = Obj("StandingDuck", new Vector3(0, 0, 6), typeof(Animator), typeof(DuckBehavor));
        standing.transform.rotation = Quaternion.Euler(0, 180, 0);
        Get<DuckBehavor>(standing).Standing = true;
        GameObject hungry = Obj("HungryDuck", new Vector3(-10, 0, 0), typeof(Animator), typeof(DuckBehavor));
        GameObject food = Obj("Food", new Vector3(-10, 0, 10));
        hungry.SendMessage("DFeed", food.transform);
    }
}
