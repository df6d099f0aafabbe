/*
 * Pools four kinds of particle effect (fireball, explosion, dust and blood), five objects of each.
 * Start instantiates and pauses the pools and stores them in static arrays, so the static Cast
 * methods can be called from any script after that Start has run. Each Cast moves the pooled
 * object under that kind's cursor, plays it, and then ProssesEffect advances the cursor
 * round-robin, so the sixth cast of a kind reuses the first object. EffectN is shared static state
 * that only selects which cursor the current call uses.
 */
using UnityEngine;

[System.Serializable]
public class Fireballs : MonoBehaviour
{
    [System.NonSerialized]
    public static int EffectsAll = 5;
    [System.NonSerialized]
    public static int[] CurrentEffect = new int[10];
    [System.NonSerialized]
    public static GameObject[] FireBalls = new GameObject[Fireballs.EffectsAll];
    [System.NonSerialized]
    public static GameObject[] Explosions = new GameObject[Fireballs.EffectsAll];
    [System.NonSerialized]
    public static GameObject[] Dusts = new GameObject[Fireballs.EffectsAll];
    [System.NonSerialized]
    public static GameObject[] Bloods = new GameObject[Fireballs.EffectsAll];

    /// <summary>
    /// Loop counter reused by each fill loop in Start.
    /// </summary>
    private int EffectsAllCount;

    [System.NonSerialized]
    public static int EffectN;
    /// <summary>
    /// Prefabs set in the inspector; each one needs a ParticleSystem, and FireBall also needs
    /// FireballFly.
    /// </summary>
    public GameObject FireBall;
    public GameObject Explosion;
    public GameObject Dust;
    public GameObject Blood;

    public virtual void Start()
    {
        this.EffectsAllCount = Fireballs.EffectsAll;
        // The body fills index count-1, then the iterator pauses that same object before
        // decrementing, so with 5 the indices fill in the order 4, 3, 2, 1, 0.
        for (; this.EffectsAllCount != 0;
             ((ParticleSystem)Fireballs.FireBalls[this.EffectsAllCount - 1].GetComponent(
                 typeof(ParticleSystem)
             )).Pause(), this.EffectsAllCount--)
            Fireballs.FireBalls[this.EffectsAllCount - 1] = (GameObject)Object.Instantiate(
                this.FireBall, Vector3.zero, Quaternion.Euler(0, 0, 0)
            );
        // The counter must be reset before each loop, because the previous loop left it at zero.
        this.EffectsAllCount = Fireballs.EffectsAll;
        for (; this.EffectsAllCount != 0;
             ((ParticleSystem)Fireballs.Explosions[this.EffectsAllCount - 1].GetComponent(
                 typeof(ParticleSystem)
             )).Pause(), this.EffectsAllCount--)
            Fireballs.Explosions[this.EffectsAllCount - 1] = (GameObject)Object.Instantiate(
                this.Explosion, Vector3.zero, Quaternion.Euler(0, 0, 0)
            );
        this.EffectsAllCount = Fireballs.EffectsAll;
        for (; this.EffectsAllCount != 0;
             ((ParticleSystem)Fireballs.Dusts[this.EffectsAllCount - 1].GetComponent(
                 typeof(ParticleSystem)
             )).Pause(), this.EffectsAllCount--)
            Fireballs.Dusts[this.EffectsAllCount - 1] = (GameObject)Object.Instantiate(
                this.Dust, Vector3.zero, Quaternion.Euler(0, 0, 0)
            );
        this.EffectsAllCount = Fireballs.EffectsAll;
        for (; this.EffectsAllCount != 0;
             ((ParticleSystem)Fireballs.Bloods[this.EffectsAllCount - 1].GetComponent(
                 typeof(ParticleSystem)
             )).Pause(), this.EffectsAllCount--)
            Fireballs.Bloods[this.EffectsAllCount - 1] = (GameObject)Object.Instantiate(
                this.Blood, Vector3.zero, Quaternion.Euler(0, 0, 0)
            );
    }

    public static void CastFireBall(Transform where, Vector3 to, float Dam)
    {
        Fireballs.EffectN = 1;
        // The fireball appears one unit above the caster's position.
        Fireballs.FireBalls[Fireballs.CurrentEffect[Fireballs.EffectN]].transform.position =
            new Vector3(where.position.x, where.position.y + 1, where.position.z);
        ((ParticleSystem)Fireballs.FireBalls[Fireballs.CurrentEffect[Fireballs.EffectN]].GetComponent(
            typeof(ParticleSystem)
        )).Play();
        ((FireballFly)Fireballs.FireBalls[Fireballs.CurrentEffect[Fireballs.EffectN]].GetComponent(
            typeof(FireballFly)
        )).FireballInputs(to, Dam);
        // The cursor advances after use, so the next cast takes the next pooled fireball.
        Fireballs.ProssesEffect(Fireballs.EffectN);
        // Casting costs MagicLevel times 10 MP, for example 30 at level 3.
        UMHar.PlayerMP -= UMHar.MagicLevel * 10;
    }

    public static void CastExplosion(Transform where)
    {
        Fireballs.EffectN = 2;
        Fireballs.Explosions[Fireballs.CurrentEffect[Fireballs.EffectN]].transform.position =
            where.position;
        ((ParticleSystem)Fireballs.Explosions[Fireballs.CurrentEffect[Fireballs.EffectN]].GetComponent(
            typeof(ParticleSystem)
        )).Play();
        ((ParticleSystem)Fireballs.Explosions[Fireballs.CurrentEffect[Fireballs.EffectN]].GetComponent(
            typeof(ParticleSystem)
        )).startSize = UMHar.MagicLevel * 1;
        Fireballs.ProssesEffect(Fireballs.EffectN);
    }

    public static void CastDust(Transform where)
    {
        Fireballs.EffectN = 3;
        // Dust is placed at the exact transform position, with no offset.
        Fireballs.Dusts[Fireballs.CurrentEffect[Fireballs.EffectN]].transform.position = where.position;
        ((ParticleSystem)Fireballs.Dusts[Fireballs.CurrentEffect[Fireballs.EffectN]].GetComponent(
            typeof(ParticleSystem)
        )).Play();
        Fireballs.ProssesEffect(Fireballs.EffectN);
    }

    public static void CastBlood(Transform where)
    {
        // Blood has its own cursor slot, apart from dust's.
        Fireballs.EffectN = 4;
        Fireballs.Bloods[Fireballs.CurrentEffect[Fireballs.EffectN]].transform.position = where.position;
        ((ParticleSystem)Fireballs.Bloods[Fireballs.CurrentEffect[Fireballs.EffectN]].GetComponent(
            typeof(ParticleSystem)
        )).Play();
        Fireballs.ProssesEffect(Fireballs.EffectN);
    }

    public static void ProssesEffect(int mode)
    {
        // The cursor wraps at EffectsAll - 1: a cursor at 3 moves to 4, and one at 4 goes back to
        // 0.
        if (Fireballs.CurrentEffect[mode] < Fireballs.EffectsAll - 1)
            Fireballs.CurrentEffect[mode] = Fireballs.CurrentEffect[mode] + 1;
        else Fireballs.CurrentEffect[mode] = 0;
    }
}
