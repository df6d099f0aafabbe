// The scenes Unity would load from its scene files, built in code from the project's components:
// one builder per scene name, with small helpers for objects, placeholder textures and styles.
using System;
using UnityEngine;

public static partial class Scenes
{
    public static void Register()
    {
        RegisterWave();
        RegisterKit();
        RegisterParts();
    }

    static partial void RegisterWave();
    static partial void RegisterKit();
    static partial void RegisterParts();

    // A scene object at a place, with the given components added in order.
    public static GameObject Obj(string name, Vector3 position, params Type[] components)
    {
        GameObject g = new GameObject(name);
        g.transform.position = position;
        foreach (Type t in components) g.AddComponent(t);
        return g;
    }

    public static T Get<T>(GameObject g) where T : Component
    {
        return (T)g.GetComponent(typeof(T));
    }

    // A particle effect prefab for Fireballs' pools, with the given components.
    public static GameObject Effect(string name, params Type[] more)
    {
        GameObject g = Engine.Prefab(name);
        g.AddComponent(typeof(ParticleSystem));
        foreach (Type t in more) g.AddComponent(t);
        return g;
    }

    // A blank placeholder texture.
    public static Texture2D Tex(string name)
    {
        return new Texture2D(1, 1) { name = name };
    }

    public static GUIStyle Style()
    {
        return new GUIStyle();
    }
}
