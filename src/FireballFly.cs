/*
 * Moves a pooled fireball once FireballInputs arms it. Each frame while lifetime remains, the
 * fireball travels in world space along Direction at a speed that keeps rising, spins, and casts a
 * 0.7-unit ray ahead. A hit sends damage to tagged targets, pushes any Rigidbody and ends the
 * flight. When lifetime is used up, the particles stop and an explosion is cast at the fireball's
 * position.
 */
using UnityEngine;

[System.Serializable]
public class FireballFly : MonoBehaviour
{
    private int layerMask;
    private GameObject FireballO;
    private Transform FireballT;
    private float Lifetime;
    private float Damage;
    private Vector3 Direction;
    private bool Fired;
    private float FireBallSpeed;
    private RaycastHit hit;

    public FireballFly()
    {
        this.FireBallSpeed = 7;
    }

    public virtual void Start()
    {
        this.FireballO = this.gameObject;
        this.FireballT = this.FireballO.transform;
    }

    public virtual void Update()
    {
        // 1024 is bit 10, so the inverted mask lets the ray hit every layer except layer 10.
        this.layerMask = 1024;
        this.layerMask = ~this.layerMask;
        if (this.Fired == true)
            if (!(this.Lifetime <= 0))
            {
                // Lifetime counts down in seconds from the 5 that FireballInputs sets.
                this.Lifetime -= 1 * Time.deltaTime;
                this.transform.Translate(
                    this.Direction * this.FireBallSpeed * Time.deltaTime, Space.World
                );
                // Speed grows by 7 units per second each second; FireballInputs resets it, so every
                // shot starts at 7.
                this.FireBallSpeed += 7 * Time.deltaTime;
                // Spins 5 degrees per frame; the rotation is not scaled by frame time.
                this.transform.Rotate(Vector3.up * 5);
                if (
                    Physics.Raycast(
                        this.FireballT.position,
                        this.Direction,
                        out this.hit,
                        0.7f,
                        this.layerMask
                    ) && this.hit.collider != null
                )
                {
                    this.CheckHit();
                    // Zeroing the lifetime sends the next frame into the else branch, which stops
                    // the particles and explodes.
                    this.Lifetime = 0;
                    // The push scales with MagicLevel; at level 2 the force is Direction times
                    // 400.
                    if (this.hit.collider.GetComponent<Rigidbody>() != null)
                        this.hit.collider.GetComponent<Rigidbody>()
                            .AddForce(this.Direction * UMHar.MagicLevel * 200f);
                }
            }
            else
            {
                ((ParticleSystem)this.FireballO.GetComponent(typeof(ParticleSystem))).Stop();
                // Clearing Fired makes the explosion happen only once, until FireballInputs arms
                // the fireball again.
                this.Fired = false;
                Fireballs.CastExplosion(this.FireballT);
            }
    }

    /// <summary>
    /// Arms the fireball with a direction, a 5-second lifetime and the damage to deliver on hit.
    /// </summary>
    public virtual void FireballInputs(Vector3 to, float Dam)
    {
        this.Direction = to;
        this.Lifetime = 5;
        this.Damage = Dam;
        this.FireBallSpeed = 7;
        this.Fired = true;
    }

    public virtual void CheckHit()
    {
        // Only objects tagged Monster, NPC or Dest get TakeDamage; anything else stops the
        // fireball without taking damage.
        if (this.hit.collider.tag == "Monster" || this.hit.collider.tag == "NPC" ||
            this.hit.collider.tag == "Dest")
            this.hit.collider.gameObject.SendMessage("TakeDamage", this.Damage);
    }
}
