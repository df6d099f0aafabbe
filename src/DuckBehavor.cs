/*
 * Drives a duck frame by frame. Each Update caches the duck's position and facing, counts down two
 * frame timers, and casts a 3-unit ray ahead that turns the duck away from Terrain. It then moves
 * the duck forward and steers toward any food given through DFeed. When the behaviour timer runs
 * out it picks a random behaviour: wait, turn slightly or dive, most of which hold for 300 frames.
 * Feed and Dive animator flags are cleared at the top of every frame, so each stays set for a
 * single frame.
 */
using UnityEngine;

[System.Serializable]
public class DuckBehavor : MonoBehaviour
{
    /// <summary>
    /// Base forward speed in units per second; Update doubles it while feeding.
    /// </summary>
    public float SpeedOfDick;
    /// <summary>
    /// A standing duck never translates, never runs the terrain scan, and skips the turn and dive
    /// behaviours.
    /// </summary>
    public bool Standing;
    public bool StillBehavor;

    private GameObject Duck;
    private Transform DuckT;
    private Vector3 DuckP;

    private Animator anim;

    private Vector3 fwd;
    private RaycastHit hit;
    private int randomRotate;
    private bool Move;
    /// <summary>
    /// Frames left before the next terrain ray; it is set to 100 after a turn.
    /// </summary>
    private int scanDelay;

    /// <summary>
    /// Frames left until a new random behaviour is picked.
    /// </summary>
    private int BehavorTimer;
    private int BehavorRandom;

    private Transform FoodLocation;
    private float DistToFood;

    private float DuckSpeed;

    private int BEaten;
    private bool Feeding;
    private bool IsFull;

    private Vector3 curScale;
    private Vector3 maxScale;
    private bool grow;

    public DuckBehavor()
    {
        this.SpeedOfDick = 2;
        this.Move = true;
        this.DistToFood = 100;
    }

    public virtual void Start()
    {
        this.BEaten = 0;
        this.grow = false;
        this.DuckSpeed = this.SpeedOfDick;
        this.Duck = this.gameObject;
        this.DuckT = this.Duck.transform;
        this.anim = (Animator)this.GetComponent(typeof(Animator));
        if (this.Standing == true) this.Move = false;
    }

    public virtual void Update()
    {
        this.cacheAll();
        this.Timers();
        this.anim.SetBool("Feed", false);
        this.anim.SetBool("Dive", false);
        // Skipped while diving (BehavorRandom 2), so the Move = false set by the dive holds until
        // the next pick.
        if (this.scanDelay == 0 && !this.Standing && this.BehavorRandom != 2)
        {
            // Move turns true again only when a scan runs, so after a terrain turn the duck stands
            // still for the 100 frames of scanDelay.
            this.Move = true;
            if (Physics.Raycast(this.DuckP, this.fwd, out this.hit, 3) && this.hit.collider.tag == "Terrain")
            {
                this.scanDelay = 100;
                this.Move = false;
                // The integer overload excludes the maximum, giving a turn from -180 to 179
                // degrees.
                this.randomRotate = Random.Range(-180, 180);
                this.DuckT.Rotate(new Vector3(0, this.randomRotate, 0));
            }
        }

        if (this.Move == true && !this.Standing)
        {
            if (this.Feeding == true)
            {
                this.DuckSpeed = this.SpeedOfDick * 2;
                // Feeding clears StillBehavor before the check below, so a feeding duck always
                // moves.
                this.StillBehavor = false;
            }

            if (!this.Feeding) this.DuckSpeed = this.SpeedOfDick;
            if (this.StillBehavor == true) this.DuckSpeed = 0;
            this.DuckT.Translate(Vector3.forward * this.DuckSpeed * Time.deltaTime);
        }

        if (this.Feeding == true)
        {
            // FoodLocation must be set by DFeed before Feeding is true; it is read every frame
            // while feeding.
            this.DistToFood = Vector3.Distance(this.FoodLocation.position, this.DuckP);
            this.DuckT.LookAt(new Vector3(this.FoodLocation.position.x, this.DuckP.y, this.FoodLocation.position.z));
            // Reaching within 3 units, for example at a distance of 2.5, triggers the feed
            // animation and ends the chase.
            if (!(this.DistToFood >= 3))
            {
                this.anim.SetBool("Feed", true);
                this.Feeding = false;
                Object.Destroy(this.FoodLocation.gameObject);
            }
        }

        if (this.grow == true)
        {
            this.DuckT.localScale = Vector3.Lerp(this.curScale, this.maxScale, Time.time);
            if (this.DuckT.localScale == this.maxScale) this.grow = false;
        }

        // No new behaviour is picked during a chase; the timer stays at zero, so a pick happens on
        // the first frame after feeding ends.
        if (this.BehavorTimer == 0 && !this.Feeding)
        {
            // The maximum is excluded, so the range is 0 to 4; values 0, 3 and 4 only wait for 300
            // frames.
            this.BehavorRandom = Random.Range(0, 5);
            if (this.BehavorRandom == 0) this.BehavorTimer = 300;
            // A standing duck rolling 1 or 2 leaves the timer at zero, so it picks again on the
            // next frame.
            if (this.BehavorRandom == 1 && !this.Standing)
            {
                // Small course change of -30 to 29 degrees.
                this.randomRotate = Random.Range(-30, 30);
                this.DuckT.Rotate(new Vector3(0, this.randomRotate, 0));
                this.BehavorTimer = 300;
            }

            if (this.BehavorRandom == 2 && !this.Feeding && !this.Standing)
            {
                this.BehavorTimer = 300;
                this.Move = false;
                this.anim.SetBool("Dive", true);
            }

            if (this.BehavorRandom == 3) this.BehavorTimer = 300;
            if (this.BehavorRandom == 4) this.BehavorTimer = 300;
        }

        this.anim.SetBool("Move", this.Move);
    }

    /// <summary>
    /// Starts a chase toward the given food. Setting BehavorRandom to 0 ends any dive so the
    /// terrain scan runs again. The food must exist until it is reached, because Update reads its
    /// position every frame and destroys it on arrival.
    /// </summary>
    public virtual void DFeed(Transform FoodLocationF)
    {
        this.Feeding = true;
        this.BehavorRandom = 0;
        this.FoodLocation = FoodLocationF;
    }

    public virtual void cacheAll()
    {
        this.DuckP = this.DuckT.position;
        this.fwd = this.DuckT.TransformDirection(Vector3.forward);
    }

    /// <summary>
    /// Both counters stop at zero and never go negative.
    /// </summary>
    public virtual void Timers()
    {
        if (this.scanDelay != 0) this.scanDelay -= 1;
        if (this.BehavorTimer != 0) this.BehavorTimer -= 1;
    }
}
