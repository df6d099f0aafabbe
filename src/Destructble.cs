/*
 * Tracks hit points for a breakable object, playing dust on each hit and deactivating the object
 * once hit points reach zero.
 */
using UnityEngine;

[System.Serializable]
public class Destructble : MonoBehaviour
{
    public int ObjectHP;
    public bool UseEffects;

    public Destructble()
    {
        this.ObjectHP = 20;
        this.UseEffects = true;
    }

    public virtual void TakeDamage(float Damage)
    {
        // The cast truncates toward zero, so 20 hit points minus 7.5 damage leaves 12.
        this.ObjectHP = (int)(this.ObjectHP - Damage);
        if (this.UseEffects == true) Fireballs.CastDust(this.transform);
        if (this.ObjectHP <= 0) this.gameObject.SetActive(false);
    }
}
