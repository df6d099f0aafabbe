/*
 * Flies a pigeon that always moves forward, speeds up and turns from keyboard or joystick input,
 * and drops projectiles from a pool of three at tagged targets. Start turns upgrade levels from
 * CoinsHandler.Item into ammo, reload time and top speed, and caches transforms, so it must run
 * before Update. Each Update counts down frame-based timers, applies input, moves flying
 * projectiles and raycasts them through FallingScan, then lets PigeonScan steer away from walls.
 * Scoring, coins and hit messages go through ATarget. ShitIsFlying and the two countdowns are the
 * state these methods share.
 */
using UnityEngine;
using System;

[Serializable]
public class Controls : MonoBehaviour
{
    /// <summary>
    /// The integer parameter "PigeonState" is set to 1 while boosting, to 2 or 3 while turning or
    /// bouncing off a wall, and back to 0 once the countdowns below expire.
    /// </summary>
    public Animator AnimatorSet;
	private GameObject PigeonO;
	private Transform PigeonT;
	public float Speed = 0.7f;
	private float TopSpeed;
	public int TurnSpeed = 50;
	/// <summary>
	/// Frames left before Speed falls back to 0.5; each boost input resets it to 10.
	/// </summary>
	private int SpeedDrop = 10;
	/// <summary>
	/// Frames left before a turning state is cleared; Turn and PigeonScan reset it to 10.
	/// </summary>
	private int RotateDrop = 10;
	public GameObject[] PigeonShit = new GameObject[3];
	private Transform[] PigeonShitT = new Transform[3];
	/// <summary>
	/// Must equal the length of the three pool arrays, since the update loops and the round-robin
	/// index run from 0 to NOfShit - 1.
	/// </summary>
	private int NOfShit = 3;
	private int count;
	private float ShitReload;
	private float ShitReloadS;
	/// <summary>
	/// Per slot: 0 means idle and hidden, 1 flying, and 2 hit something this frame and waiting to
	/// be hidden.
	/// </summary>
	private int[] ShitIsFlying = new int[3];
	public Transform ShitStartPoint;
	private Vector3[] ShitForward = new Vector3[3];
	private RaycastHit[] ShitHit = new RaycastHit[3];
	/// <summary>
	/// Index of the pool slot the next drop reuses, cycling 0, 1, 2, 0.
	/// </summary>
	private int poopedShit;
	public GameObject[] LRRays = new GameObject[2];
	private Transform[] LRRaysT = new Transform[2];
	private Vector3[] LRRaysFwd = new Vector3[2];
	/// <summary>
	/// Set by PigeonScan on a wall hit. While true, Turn does nothing and boosting only reaches
	/// 0.5. It is cleared only when both countdowns have reached zero.
	/// </summary>
	private bool ReactOnWall;
	private RaycastHit[] LRRaysHit = new RaycastHit[2];
	/// <summary>
	/// Remaining ammo; running out in DropShit ends the round.
	/// </summary>
	private int ShitsCount;

	public virtual void Start()
	{
		// Upgrade level 0, 1, 2 or 3 and above gives 10, 20, 30 or 40 ammo; a negative level
		// leaves 0.
		if (CoinsHandler.Item[1] == 0)
		{
			this.ShitsCount = 10;
		}

		if (CoinsHandler.Item[1] == 1)
		{
			this.ShitsCount = 20;
		}

		if (CoinsHandler.Item[1] == 2)
		{
			this.ShitsCount = 30;
		}

		if (CoinsHandler.Item[1] >= 3)
		{
			this.ShitsCount = 40;
		}

		// A reload of 2, 1.5, 1 or 0.5 seconds, chosen by the level of item 2.
		if (CoinsHandler.Item[2] == 0)
		{
			this.ShitReloadS = 2.0f;
		}

		if (CoinsHandler.Item[2] == 1)
		{
			this.ShitReloadS = 1.5f;
		}

		if (CoinsHandler.Item[2] == 2)
		{
			this.ShitReloadS = 1.0f;
		}

		if (CoinsHandler.Item[2] >= 3)
		{
			this.ShitReloadS = 0.5f;
		}

		// A boost speed of 2, 2.5, 3 or 4 units per second, chosen by the level of item 3.
		if (CoinsHandler.Item[3] == 0)
		{
			this.TopSpeed = 2f;
		}

		if (CoinsHandler.Item[3] == 1)
		{
			this.TopSpeed = 2.5f;
		}

		if (CoinsHandler.Item[3] == 2)
		{
			this.TopSpeed = 3.0f;
		}

		if (CoinsHandler.Item[3] >= 3)
		{
			this.TopSpeed = 4.0f;
		}

		// LRRays needs two objects and PigeonShit three objects assigned, or these lookups fail.
		this.LRRaysT[0] = this.LRRays[0].transform;
		this.LRRaysT[1] = this.LRRays[1].transform;
		this.PigeonO = this.gameObject;
		this.PigeonT = this.PigeonO.transform;
		this.PigeonShitT[0] = this.PigeonShit[0].transform;
		this.PigeonShitT[1] = this.PigeonShit[1].transform;
		this.PigeonShitT[2] = this.PigeonShit[2].transform;
		// Pool objects stay hidden until DropShit activates them.
		this.PigeonShit[0].SetActive(false);
		this.PigeonShit[1].SetActive(false);
		this.PigeonShit[2].SetActive(false);
	}

	public virtual void Update()
	{
		// Ammo is published every frame for the on-screen counter.
		MTButtons.ShowVal[0] = this.ShitsCount;

		// The countdowns are in frames, not seconds. Holding W keeps resetting SpeedDrop to 10, so
		// Speed stays at TopSpeed and drops to 0.5 ten frames after release. The animator returns
		// to 0 and the wall flag clears only when RotateDrop has also run out.
		if (this.SpeedDrop > 0)
		{
			this.SpeedDrop--;
		}
		else
		{
			this.Speed = 0.5f;
			if (this.RotateDrop == 0)
			{
                    this.AnimatorSet.SetInteger("PigeonState", 0);
				this.ReactOnWall = false;
			}
		}

		if (this.RotateDrop > 0)
		{
			this.RotateDrop--;
		}
		else if (this.AnimatorSet.GetInteger("PigeonState") == 2 || this.AnimatorSet.GetInteger("PigeonState") == 3)
		{
			// When only RotateDrop has run out, a turning state of 2 or 3 goes back to 0, while a
			// boost state of 1 stays.
			AnimatorSet.SetInteger("PigeonState", 0);
		}

		// The reload time counts down in seconds and gates DropShit.
		if (!(this.ShitReload <= 0))
		{
			this.ShitReload -= 1 * Time.deltaTime;
		}

		// Movement is along the pigeon's own forward axis every frame, whether or not any key is
		// held.
		this.PigeonT.Translate(Vector3.forward * this.Speed * Time.deltaTime);

		if (Input.GetKey(KeyCode.W))
		{
			if (!this.ReactOnWall)
			{
				this.Speed = this.TopSpeed;
			}
			else
			{
				this.Speed = 0.5f;
			}

			this.SpeedDrop = 10;
			AnimatorSet.SetInteger("PigeonState", 1);
		}

		// A negative joystick Y boosts exactly like W.
		if (Connector.JoyInputY < 0)
		{
			if (!this.ReactOnWall)
			{
				this.Speed = this.TopSpeed;
			}
			else
			{
				this.Speed = 0.5f;
			}

			this.SpeedDrop = 10;
			AnimatorSet.SetInteger("PigeonState", 1);
		}

		// Keyboard and joystick call Turn separately, so A together with a positive joystick X
		// turns twice as far in that frame.
		if (Input.GetKey(KeyCode.A))
		{
			this.Turn(0);
		}

		if (Connector.JoyInputX > 0)
		{
			this.Turn(0);
		}

		if (Input.GetKey(KeyCode.D))
		{
			this.Turn(1);
		}

		if (Connector.JoyInputX < 0)
		{
			this.Turn(1);
		}

		// Holding Space retries every frame; the reload timer limits it to one drop per
		// ShitReloadS seconds.
		if (Input.GetKey(KeyCode.Space))
		{
			this.DropShit();
		}

		if (MTButtons.Button(0) == true)
		{
			// The button flag is cleared here so that one press drops once.
			MTButtons.ButtonPressed[0] = false;
			this.DropShit();
		}

		// Flying projectiles move forward at 2 units per second and then probe ahead for a hit.
		count = this.NOfShit - 1;
		for (; count != -1; count--)
		{
			if (this.ShitIsFlying[count] == 1)
			{
				this.PigeonShitT[count].Translate(Vector3.forward * 2 * Time.deltaTime);
				this.FallingScan(count);
			}
		}

		// This pass runs after the movement pass, so a projectile marked 2 by FallingScan is
		// hidden and freed in the same frame.
		count = this.NOfShit - 1;
		for (; count != -1; count--)
		{
			if (this.ShitIsFlying[count] == 2)
			{
				this.PigeonShit[count].SetActive(false);
				this.ShitIsFlying[count] = 0;
			}
		}

		this.PigeonScan();
	}

	/// <summary>
	/// Two 0.5-unit rays from the LRRays objects detect walls. A wall hit sets ReactOnWall and
	/// forces a turn at six times TurnSpeed: ray 0 yaws positive with state 3, and ray 1 yaws
	/// negative with state 2. Ray 1 is cast only when ray 0 hits nothing at all, so a non-wall
	/// object in front of ray 0 also skips the check at ray 1.
	/// </summary>
	public virtual void PigeonScan()
	{
		this.LRRaysFwd[0] = this.LRRaysT[0].TransformDirection(Vector3.forward);
		this.LRRaysFwd[1] = this.LRRaysT[1].TransformDirection(Vector3.forward);

		if (Physics.Raycast(this.LRRaysT[0].position, this.LRRaysFwd[0], out this.LRRaysHit[0], 0.5f))
		{
			if (this.LRRaysHit[0].collider.gameObject.tag == "Wall")
			{
				this.ReactOnWall = true;
				this.RotateDrop = 10;
                    this.AnimatorSet.SetInteger("PigeonState", 3);
				this.PigeonT.Rotate(Vector3.up, this.TurnSpeed * 6 * Time.deltaTime);
			}
		}
		else if (Physics.Raycast(this.LRRaysT[1].position, this.LRRaysFwd[1], out this.LRRaysHit[1], 0.5f))
		{
			if (this.LRRaysHit[1].collider.gameObject.tag == "Wall")
			{
				this.ReactOnWall = true;
				this.RotateDrop = 10;
                    this.AnimatorSet.SetInteger("PigeonState", 2);
				this.PigeonT.Rotate(Vector3.up, -this.TurnSpeed * 6 * Time.deltaTime);
			}
		}
	}

	/// <summary>
	/// Casts a 0.2-unit ray ahead of projectile Mode. Any hit ends its flight, but only the listed
	/// tags score through ATarget, and "Wstd" only shows its message. Messages are picked by
	/// Stat.Lang, 0 or 1.
	/// </summary>
	public virtual void FallingScan(int Mode)
	{
		this.ShitForward[Mode] = this.PigeonShitT[Mode].TransformDirection(Vector3.forward);

		if (Physics.Raycast(this.PigeonShitT[Mode].position, this.ShitForward[Mode], out this.ShitHit[Mode], 0.2f))
		{
			this.ShitIsFlying[Mode] = 2;
			if (this.ShitHit[Mode].collider.gameObject.tag == "Hipster")
			{
				this.ATarget(Mode);
				if (Stat.Lang == 0)
				{
					UMMessageLine.ShowMsg("You got that terrifying beast!");
				}

				if (Stat.Lang == 1)
				{
					UMMessageLine.ShowMsg("Ты победил этого ужасного монстра!");
				}
			}

			if (this.ShitHit[Mode].collider.gameObject.tag == "HipsterG")
			{
				this.ATarget(Mode);
				if (Stat.Lang == 0)
				{
					UMMessageLine.ShowMsg("Yes! We're closer to victory.");
				}

				if (Stat.Lang == 1)
				{
					UMMessageLine.ShowMsg("Да! Мы ближе к победе!");
				}
			}

			if (this.ShitHit[Mode].collider.gameObject.tag == "Granny")
			{
				this.ATarget(Mode);
				if (Stat.Lang == 0)
				{
					UMMessageLine.ShowMsg("You did it! You did it!");
				}

				if (Stat.Lang == 1)
				{
					UMMessageLine.ShowMsg("Ты сделал это! Ты сделал это!");
				}
			}

			if (this.ShitHit[Mode].collider.gameObject.tag == "Duck")
			{
				this.ATarget(Mode);
				if (Stat.Lang == 0)
				{
					UMMessageLine.ShowMsg("Traitors must be punished!");
				}

				if (Stat.Lang == 1)
				{
					UMMessageLine.ShowMsg("Предатели должны ответить!");
				}
			}

			if (this.ShitHit[Mode].collider.gameObject.tag == "Car")
			{
				this.ATarget(Mode);
				if (Stat.Lang == 0)
				{
					UMMessageLine.ShowMsg("You are a hero!");
				}

				if (Stat.Lang == 1)
				{
					UMMessageLine.ShowMsg("Да ты герой!");
				}
			}

			if (this.ShitHit[Mode].collider.gameObject.tag == "Wstd")
			{
				if (Stat.Lang == 0)
				{
					UMMessageLine.ShowMsg("Wasted!");
				}

				if (Stat.Lang == 1)
				{
					UMMessageLine.ShowMsg("Потрачено!");
				}
			}
		}
	}

	/// <summary>
	/// Needs the reload timer at zero. Each drop costs 5 score, which a hit in ATarget outweighs
	/// with 15. With no ammo left, it sets Stat.MenState to 101 and hides four buttons instead. The
	/// reload is not restarted there, so holding Space repeats this each frame.
	/// </summary>
	public virtual void DropShit()
	{
		if (!(this.ShitReload > 0))
		{
			if (this.ShitsCount > 0)
			{
				CoinsHandler.CurScore -= 5;
				UMSounds.SoundPlay(0);
				this.ShitsCount--;
				this.PigeonShit[this.poopedShit].SetActive(true);
				this.ShitIsFlying[this.poopedShit] = 1;
				this.ShitReload = this.ShitReloadS;
				// If this slot is still flying, it is pulled back to the start point and
				// restarted.
				this.PigeonShitT[this.poopedShit].rotation = this.ShitStartPoint.rotation;
				this.PigeonShitT[this.poopedShit].position = this.ShitStartPoint.position;

				if (this.poopedShit == this.NOfShit - 1)
				{
					this.poopedShit = 0;
				}
				else
				{
					this.poopedShit++;
				}
			}
			else
			{
				Stat.MenState = 101;
				MTButtons.ShowButtons[0] = 0;
				MTButtons.ShowButtons[1] = 0;
				MTButtons.ShowButtons[2] = 0;
				MTButtons.ShowButtons[3] = 0;

				if (Stat.Lang == 0)
				{
					UMMessageLine.ShowMsg("Oh no! You run out of ammo!");
				}

				if (Stat.Lang == 1)
				{
					UMMessageLine.ShowMsg("О, нет! У тебя кончились бомбы!");
				}
			}
		}
	}

	/// <summary>
	/// Ignored while ReactOnWall is set. Mode 0 yaws negative with state 2, and mode 1 yaws
	/// positive with state 3, at TurnSpeed degrees per second (50 by default).
	/// </summary>
	public virtual void Turn(int Mode)
	{
		if (!this.ReactOnWall)
		{
			this.RotateDrop = 10;
			if (Mode == 0)
			{
                   AnimatorSet.SetInteger("PigeonState", 2);
				this.PigeonT.Rotate(Vector3.up, -this.TurnSpeed * Time.deltaTime);
			}

			if (Mode == 1)
			{
                   AnimatorSet.SetInteger("PigeonState", 3);
				this.PigeonT.Rotate(Vector3.up, this.TurnSpeed * Time.deltaTime);
			}
		}
	}

	/// <summary>
	/// Each call adds 15 score and one coin and lowers EventHandler.TotalTargets by one. "Duck"
	/// targets take 10 damage through Destructble, and other non-Car tags through Monster.
	/// </summary>
	public virtual void ATarget(int Mode)
	{
		CoinsHandler.CurScore += 15;

		if (this.ShitHit[Mode].collider.gameObject.tag != "Car")
		{
			if (this.ShitHit[Mode].collider.gameObject.tag != "Duck")
			{
				((Monster)this.ShitHit[Mode].collider.GetComponent(typeof(Monster))).TakeDamage(10);
			}
			else
			{
				((Destructble)this.ShitHit[Mode].collider.GetComponent(typeof(Destructble))).TakeDamage(10);
			}

			// Retagging stops this collider from matching any scoring tag in FallingScan, so it
			// scores once. A Car keeps its tag and can score again.
			this.ShitHit[Mode].collider.gameObject.tag = "Nan";
		}

		EventHandler.TotalTargets--;
		CoinsHandler.GiveCoin(1);
	}
}
