/*
 * Moves a third-person player through a CharacterController and runs its melee and spell attacks.
 * Update mirrors HP and MP from UMHar, turns joystick or keyboard input into speed and turn rate
 * through GetJoystickInfo, and moves and rotates the player. Attack only records a request and
 * starts the AtkRe recharge. Update turns that request into an animator bool and, once AtkRe falls
 * below half the recharge, into DoDamage, which a raycast with CheckHit or a Fireballs cast
 * consumes. NODamage blocks further damage until it runs out. Start must run first, since it
 * caches the components and publishes the static speeds and animator.
 */
using UnityEngine;
using System;

[Serializable]
public class ThirdPersonDirectControl : MonoBehaviour 
{	
      /// <summary>
      /// Melee ray length in units; CurrentWeaponDamage below is what CheckHit sends to the target.
      /// </summary>
      [NonSerialized]
	public static int CurrentWeaponRange = 2;
      [NonSerialized]
	public static int CurrentWeaponDamage = 10;
      /// <summary>
      /// Overwritten from UMHar every Update, so any write here lasts at most one frame; TakeDamage
      /// changes UMHar instead.
      /// </summary>
      [NonSerialized]
	public static int PlayerHP = 100;
      [NonSerialized]
	public static int PlayerMP = 100;
	/// <summary>
	/// Copied into PlayerMaxSpeed in Start. Update multiplies speed by Time.deltaTime before
	/// SimpleMove, so 300 at 60 frames per second becomes a velocity of 5.
	/// </summary>
	public float PlayerMovingSpeed = 300.0f; // max player moving speed
	private GameObject PlayerObj; //player game object
	private Transform PlayerObjT; // player transform
	private CharacterController PlayerObjControl;// player object controller
     [NonSerialized]
	public static Animator animator; // player animator controller

	private Vector3 PlayerFwd; // current player forward direction
	public GameObject RayObjO; // object for raycasting	
	/// <summary>
	/// Spawned 1.135 units above the player's pivot and parented to it. It is the melee ray origin
	/// and spell source when no weapon object is found.
	/// </summary>
	private GameObject RayObjIO; // instatiated object RayObjO
	private Transform RayObjT; //transform of previous object
	private Vector3 RayFwd;      
	private float PlayerSpeed; // curetnt player moving speed		
	[NonSerialized]
	public static float PlayerMaxSpeed;
	private float PlayerRSpeed; // current player rotation speed		
	[NonSerialized]
	public static float PlayerMaxRSpeed;
	/// <summary>
	/// Looked up by name with GameObject.Find in Start; if nothing is found, PlayerDDT stays null
	/// and attacks use RayObjT.
	/// </summary>
	public string CloseCombatDamageDealer; // where to cast spells or raycast fro close combat(name of the weapon prefab)
	private GameObject PlayerDD; //this is the GameObjet of the above object
	private Transform PlayerDDT; // transform of the above imobject
	private Vector3 PlayerDDTFwd; // forwar vector over the above object
	/// <summary>
	/// Rebuilt each Update as ~1024, which is every layer except 10, the layer Start puts the
	/// player on, so the weapon ray does not hit the player.
	/// </summary>
	private int layerMask;
	private float MeleeAttackRecharge = 1.0f;
	private float MeleeAttackTimer;
	private bool CanAttack;
	private float SpellCastRecharge = 2.0f;
	/// <summary>
	/// 1 for melee, 2 for a spell; set by Attack and read when damage fires.
	/// </summary>
	private int AtkType; //Atk Type becouse it is in the same value regandles of melee\range attack is  PERFORMING	
	private bool MeleeAttack; 
	private bool SpellCast; 
	private bool DoDamage;
	private RaycastHit hit; // raycasting result info
	/// <summary>
	/// Seconds during which no new damage may fire; set to the recharge after each hit attempt.
	/// </summary>
	private float NODamage;
	/// <summary>
	/// Seconds left in the attack recharge. While it is positive, CanAttack is false and
	/// GetJoystickInfo ignores input.
	/// </summary>
	private float AtkRe;
	/// <summary>
	/// Frames for which speed (A) and turn rate (B) are kept before dropping to zero; each accepted
	/// input sets 5.
	/// </summary>
	private int DownTimerA;
	private int DownTimerB;
	
	// Use this for initialization
	public virtual void Start () 
	{
          //player object
          PlayerObj = this.gameObject;
          // Layer 10 is the one that layerMask excludes.
          PlayerObj.layer = 10;
          PlayerObjT = PlayerObj.transform;
          // The object needs a CharacterController and an Animator.
          PlayerObjControl = (CharacterController)PlayerObj.GetComponent(typeof(CharacterController));
          ThirdPersonDirectControl.animator = (Animator)PlayerObj.GetComponent(typeof(Animator));
          PlayerMaxSpeed = this.PlayerMovingSpeed;
          // Degrees per second; a single-step turn input uses half of this.
          PlayerMaxRSpeed = 140;
          //instatiate close rayscan
          this.RayObjIO = (GameObject)UnityEngine.Object.Instantiate(RayObjO, new Vector3(PlayerObjT.position.x, PlayerObjT.position.y + 1.135f, PlayerObjT.position.z), PlayerObjT.rotation);
          RayObjT = RayObjIO.transform;
          RayObjIO.transform.parent = PlayerObjT;
          // Returns null when no object has that name, which the PlayerDDT checks in Update handle
          // by falling back to RayObjT.
          this.PlayerDD = GameObject.Find(this.CloseCombatDamageDealer);
          if(this.PlayerDD != null)this.PlayerDDT = PlayerDD.transform;
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
          
          // The cast truncates, so 99.9 HP becomes 99.
          PlayerHP = (int)UMHar.PlayerHP;
          PlayerMP = (int)UMHar.PlayerMP;
          
          // With HP at 0 or below, movement, input and attacks all stop; only the animator's "HP"
          // value below keeps updating.
          if(PlayerHP > 0)
          {
               // Input refreshes DownTimerA each frame it is held, so movement continues for 5
               // frames after release and then stops.
               if(DownTimerA != 0)
               {
                    DownTimerA--;
               }
               else if(this.PlayerSpeed != 0)
               {
                    this.PlayerSpeed = 0;
               }
               if(DownTimerB != 0)
               {
                    DownTimerB--;
               }
               else if(this.PlayerRSpeed != 0)
               {
                    this.PlayerRSpeed = 0;
               }
               
               // CanAttack is true only once AtkRe has reached zero.
               if(!(AtkRe <= 0))
               {
                    this.AtkRe -= 1 * Time.deltaTime;
                    this.CanAttack = false;
               }
               else
               {
                    this.CanAttack = true;
               }
               if(!(this.NODamage <= 0))
               {
                    this.NODamage -= Time.deltaTime;
               }
               this.layerMask = 1024;
               this.layerMask = ~layerMask;
               
               
               this.PlayerFwd = this.PlayerObjT.TransformDirection(Vector3.forward);
               if(this.PlayerDDT != null)
               {
                    this.PlayerDDTFwd = PlayerDDT.TransformDirection(Vector3.forward);
               }
               // Joystick input is applied first, and the keyboard calls after it overwrite the
               // same values, so keys win when both are used.
               this.GetJoystickInfo(Connector.JoyInputX,Connector.JoyInputY);
               // Shift with W asks for double speed, W for full speed, and S for half speed
               // backwards. A and D ask for a half-rate turn: A negative, D positive.
               if(Input.GetKey("w") && Input.GetKey(KeyCode.LeftShift))
               {
                    this.GetJoystickInfo(0,-2);

               }
               else if(Input.GetKey("w"))
               {
                    this.GetJoystickInfo(0,-1);

               }
               else if(Input.GetKey("s"))
               {
                    this.GetJoystickInfo(0,1);

               }
               
               if(Input.GetKey("a"))
               {
                    this.GetJoystickInfo(1,0);

               }
               else if(Input.GetKey("d"))
               {
                    this.GetJoystickInfo(-1,0);

               }
               // Melee is only allowed while standing still.
               if(Input.GetKey("space") && this.PlayerSpeed == 0)
               {
                    this.Attack(10,1);

               }
               // The rotation below still applies when the controller is disabled.
               if(this.PlayerObjControl.enabled)
               {
                    this.PlayerObjControl.SimpleMove(this.PlayerFwd * this.PlayerSpeed * Time.deltaTime);
               }
               this.PlayerObjT.Rotate(0,this.PlayerRSpeed * Time.deltaTime,0);
               // Signed, so walking backwards sends a negative Speed.
               ThirdPersonDirectControl.animator.SetFloat("Speed", this.PlayerSpeed);
               // Attack's one-frame requests become animator bools here, which then mark the
               // attack as in progress.
               if(this.SpellCast)
               {
                    this.SpellCast = false;
                    ThirdPersonDirectControl.animator.SetBool("SpellCast",true);
               }
               // The hit lands halfway through the recharge. With SpellCastRecharge 2, it lands
               // one second after casting, when AtkRe drops below 1; melee at 1.0 lands after 0.5
               // seconds.
               if(this.AtkRe < this.SpellCastRecharge/2 && ThirdPersonDirectControl.animator.GetBool("SpellCast"))
               {
                    ThirdPersonDirectControl.animator.SetBool("SpellCast",false);
                    this.DoDamage = true;
                    // Without the weapon object the spell is cast from the head object below.
                    if(this.AtkType == 2 && this.PlayerDDT != null)
                    {
                         // The spell needs MP strictly above MagicLevel × 10. Setting NODamage
                         // afterwards makes the check below cancel the DoDamage just set.
                         if(!(UMHar.PlayerMP - UMHar.MagicLevel * 10 <= 0))
                         {
                              Fireballs.CastFireBall(this.PlayerDDT,PlayerFwd,UMHar.MagicLevel * 10);
                              this.NODamage = this.SpellCastRecharge;
                         }
                    }
               }
               if(this.MeleeAttack)
               {
                    this.MeleeAttack = false;
                    ThirdPersonDirectControl.animator.SetBool("MeleeAtack",true);
               }
               if(this.AtkRe < this.MeleeAttackRecharge/2 && ThirdPersonDirectControl.animator.GetBool("MeleeAtack"))
               {
                    ThirdPersonDirectControl.animator.SetBool("MeleeAtack",false);
                    this.DoDamage = true;
               }
               // Pending damage is dropped, not delayed, while NODamage is running.
               if(!(NODamage <= 0))
               {
                    this.DoDamage = false;
               }
               
                    
               // With a weapon object, melee casts from it along its own forward using the layer
               // mask; spells were already cast above.
               if(this.PlayerDDT != null)
               {
                    if(this.DoDamage && !(NODamage > 0))
                    {
                         if (this.AtkType == 1)
                         {
                              // One attempt consumes the request whether the melee ray hits or
                              // not, so a missed swing does not land later.
                              this.DoDamage = false;
                              this.NODamage = this.MeleeAttackRecharge;
                              if(Physics.Raycast(this.PlayerDDT.position,this.PlayerDDTFwd, out this.hit,CurrentWeaponRange,this.layerMask))
                              {
                                   this.CheckHit();
                              }
                         }
                         
                    }
               }
               else
               {                    
                    // Without a weapon object, both attack kinds fire from RayObjT along the
                    // player's forward, and the melee ray has no layer mask.
                    if(this.DoDamage && !(NODamage > 0))
                    {
                         this.DoDamage = false;
                         this.NODamage = this.MeleeAttackRecharge;
                         if (this.AtkType == 1)
                         {
                              if(Physics.Raycast(this.RayObjT.position,this.PlayerFwd, out this.hit,CurrentWeaponRange))
                              {
                                   this.CheckHit();
                              }
                              
                         }
                         
                         if (this.AtkType == 2)
                         {
                              if(!(UMHar.PlayerMP - UMHar.MagicLevel * 10 <= 0))
                              {
                                   Fireballs.CastFireBall(this.RayObjT,this.PlayerFwd,UMHar.MagicLevel * 10);
                              }     
                         }                     
                    }
                    
               }               
          }  
          // Runs even when dead, so the animator sees HP at or below zero.
          animator.SetFloat("HP",PlayerHP);
          
	}

	/// <summary>
	/// Lowers the shared HP in UMHar; PlayerHP picks up the change on the next Update.
	/// </summary>
	public virtual void TakeDamage(float TakenDamage)
	{
	     UMHar.PlayerHP -= TakenDamage;
	}

	/// <summary>
	/// Only exact values act. For y, -1 gives full speed, -2 double speed, and 1 or 2 half speed
	/// backwards. For x, -1 or 1 gives half the max turn rate (70 with 140) and -2 or 2 the full
	/// rate, with positive x turning negatively. Any other value, such as 0.5, changes nothing. All
	/// input is ignored while AtkRe is positive, and each accepted value refreshes its 5-frame
	/// timer.
	/// </summary>
	public virtual void GetJoystickInfo(float x, float y)
	{
	     if(!(AtkRe > 0))
		{
		if(y == -1)
		{
			this.PlayerSpeed = PlayerMaxSpeed;
			this.DownTimerA = 5;
		}	
		if(y == 1)
		{
			this.PlayerSpeed = -PlayerMaxSpeed/2;
			this.DownTimerA = 5;
		}
		
		if(x == -1)
		{
			this.PlayerRSpeed = PlayerMaxRSpeed/2;
			this.DownTimerB = 5;
		}
		
		if(x == 1)
		{
			this.PlayerRSpeed = -PlayerMaxRSpeed/2;
			this.DownTimerB = 5;
		}
		if(y == -2)
		{
			this.PlayerSpeed = PlayerMaxSpeed*2;
			this.DownTimerA = 5;
		}
		if(y == 2)
		{
			this.PlayerSpeed = -PlayerMaxSpeed/2;
			this.DownTimerA = 5;
		}
		if(x == -2)
		{
			this.PlayerRSpeed = PlayerMaxRSpeed;
			this.DownTimerB = 5;
		}
		if(x == 2)
		{
			this.PlayerRSpeed = -PlayerMaxRSpeed;
			this.DownTimerB = 5;
		}
		}
		
	}
	
	/// <summary>
	/// Ignored unless CanAttack is true. Type 1 starts a 1-second melee recharge and type 2 a
	/// 2-second spell recharge; Update does the rest.
	/// </summary>
	public virtual void Attack(float Damage, int Type)
	{
		if(this.CanAttack == true)
		{
			this.AtkType = Type;
			if(Type == 1)
			{
				this.MeleeAttack = true;
				this.AtkRe = this.MeleeAttackRecharge;
			}
			if(Type == 2)
			{
				this.SpellCast = true;
				this.AtkRe = this.SpellCastRecharge;
			}
		}
	}

	/// <summary>
	/// Reflects AtkRe as of the last Update.
	/// </summary>
	public virtual bool PlayerCanAttack()
	{
	     return this.CanAttack;
	}

	/// <summary>
	/// Only "Monster", "NPC" and "Dest" tags take CurrentWeaponDamage through SendMessage; the
	/// first two also get a blood effect from Fireballs.
	/// </summary>
	public virtual void CheckHit()
	{
	     if(this.hit.collider.tag == "Monster" || this.hit.collider.tag == "NPC" || this.hit.collider.tag == "Dest")
		{
			if(this.hit.collider.tag == "Monster" || this.hit.collider.tag == "NPC")
			{
				Fireballs.CastBlood(this.hit.collider.transform);
			}
			this.hit.collider.gameObject.SendMessage("TakeDamage",CurrentWeaponDamage);
		}
	}

}
