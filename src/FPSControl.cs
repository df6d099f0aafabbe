/*
 * Moves and turns the Player-tagged character using either the shared Connector joystick values or
 * WASD with left Shift. Input calls MoveInA or MoveInB, which store a forward or strafe speed and
 * reset a five-frame timer. Update counts each timer down, zeroes its speed at 0 and applies both
 * speeds through SimpleMove. Yaw turns the player and pitch turns the camera, each by a fixed
 * number of degrees per frame.
 */
using UnityEngine;
using System;

[Serializable]
public class FPSControl : MonoBehaviour {

	public GameObject MoveJoustick;
	public GameObject LookaroundJoustick;

	private GameObject Player;
	private Transform PlayerT;
	private CharacterController PlayerCtrl;

	private GameObject PlayerCam;
	private Transform PlayerCamT;

	private int XMove;
    private int YMove;
    private int XLook;
    private int YLook;

	/// <summary>
	/// After the last MoveInA or MoveInB, the timer counts 4, 3, 2, 1, 0 while movement continues,
	/// and the speed is zeroed on the sixth frame.
	/// </summary>
	private int StopMovingTime = 5;	
	private int StopStrafeTime = 5;
				
	private Vector3 PlayerFwd;
    private Vector3 PlayerLeft;

				
	private float PlayerInitSpeed = 3f;
	private float PlayerSpeed;
	private float PlayerSpeedI;
				
	private float StrafeSpeedI;
	
	private int SensModifer;
	
	// FOR PC AND MAC
	public virtual void Start () {

	  // Sens outside 0..2 leaves PlayerSpeed at 0, and the player can then neither move nor turn.
	  // Example: Sens 1 gives 3 * 1.25 = 3.75.
	  if(UMStats.Sens == 0)
	  PlayerSpeed = PlayerInitSpeed * 1;
	 
	  if(UMStats.Sens == 1)
	  PlayerSpeed = PlayerInitSpeed * 1.25f;
	
	  if(UMStats.Sens == 2)
	  PlayerSpeed = PlayerInitSpeed * 0.75f;
	
	}
		
		
    /// <summary>
    /// The joystick values used in the movement block are the ones read at the end of the previous
    /// Update. Keyboard calls made at the end likewise reach SimpleMove only on the next frame.
    /// </summary>
    public virtual void Update () {   
                
		if (Player == null) {
            
			Player = GameObject.FindWithTag ("Player");
        
			// If no Player-tagged object exists yet, the search repeats next frame; the main
			// camera is looked up only once the player is found.
			if (Player != null) {
                PlayerT = Player.transform;
                PlayerCtrl = ((CharacterController)Player.GetComponent (typeof(CharacterController)));

                PlayerCam = GameObject.FindWithTag ("MainCamera");
                PlayerCamT = PlayerCam.transform;
			    }
                    
		} else {
            
			// SIMPLE MOVE NOT ONLY AS WELL AS MOVE BUT HAS NO GRAVITY!
            // SPEED RESTORATION
            
			if (StopMovingTime != 0)
				StopMovingTime--;
            else
                PlayerSpeedI = 0;
                    
			if (StopStrafeTime != 0)
                StopStrafeTime--;
            else
                StrafeSpeedI = 0;
			
			
			//MOVEEE

			PlayerFwd = PlayerT.TransformDirection (Vector3.forward);
            PlayerLeft = PlayerT.TransformDirection (Vector3.left);
                    
			// FORWARD
			if (YMove == -1)
				MoveInA (PlayerSpeed);
			
			// SPRINT
			if (YMove == -2)
				MoveInA (PlayerSpeed * 2);
				
			// BACKWARD
			if (YMove == 1)
				MoveInA (-PlayerSpeed / 2);
			
			// FAST BACK
			if (YMove == 2)
				MoveInA (-PlayerSpeed);
			
			// STRAFE LEFT
			if (XMove == 1)
				MoveInB (PlayerSpeed * 0.75f);
			
			// STRAFE LEFT FAST
			if (XMove == 2)
				MoveInB (PlayerSpeed);
            
			// STRAFE RIGHT
			if (XMove == -1)
				MoveInB (-PlayerSpeed * 0.75f);
                    
			// STRAFE RIGHT FAST
			if (XMove == -2)
				MoveInB (-PlayerSpeed);
			

			
			// LOOK
			
			// CHAR LEFT RIGHT ROTATE
			
			// SLOW LEFT
			if (XLook == -1)
                PlayerT.Rotate (Vector3.up * PlayerSpeed / 3, Space.World);
			
			// FAST LEFT
			if (XLook == -2)
                PlayerT.Rotate (Vector3.up * PlayerSpeed / 2, Space.World);
            
			// SLOW RIGHT
			if (XLook == 1)
                PlayerT.Rotate (Vector3.up * -PlayerSpeed / 3, Space.World);
			
			// FAST RIGHT
			if (XLook == 2)
                PlayerT.Rotate (Vector3.up * -PlayerSpeed / 2, Space.World);
			
			// CAM UP DOWN ROTATE
			
			if (PlayerCamT.localRotation.x < 0.6f) {
			// SLOW UP
            if (YLook == 1)
                PlayerCamT.Rotate (PlayerSpeed / 3, 0, 0);
			
			// FAST UP
            if (YLook == 2)
                PlayerCamT.Rotate (PlayerSpeed / 2, 0, 0);
			}
            
			// localRotation.x is the quaternion's x component, not an angle; for pure pitch, 0.6
			// is about 74 degrees. The check runs before rotating, so one step can pass it. With
			// PlayerSpeed 3.75, slow pitch or yaw is 1.25 degrees per frame.
			if (PlayerCamT.localRotation.x > -0.6f) {
			// SLOW DOWN
            if (YLook == -1)
                PlayerCamT.Rotate (-PlayerSpeed / 3, 0, 0);
            
			// FAST DOWN
            if (YLook == -2)
                PlayerCamT.Rotate (-PlayerSpeed / 2, 0, 0);
			}
			
			
		// SimpleMove takes a velocity in units per second and applies gravity itself.
		PlayerCtrl.SimpleMove (PlayerFwd * PlayerSpeedI);
	        
		PlayerCtrl.SimpleMove (PlayerLeft * StrafeSpeedI);
       
		} //END OF ELSE

            // Y -1 is forward, -2 sprint, 1 and 2 backward; X 1 and 2 strafe left, and -1 and -2
            // strafe right.
            XMove = Connector.JoyInputX;
            YMove = Connector.JoyInputY;

            XLook = Connector.JoyInputRX;
            YLook = Connector.JoyInputRY;

			// MOVEMENT FOR PC AND MAC
			// FORWARD
			if (Input.GetKey ("w") && Input.GetKey (KeyCode.LeftShift))
                MoveInA (PlayerSpeed * 2);
            
			else if (Input.GetKey ("w"))
                MoveInA (PlayerSpeed);
                    
			// BACKWARD
			if (Input.GetKey ("s") && Input.GetKey (KeyCode.LeftShift))
                MoveInA (-PlayerSpeed);
            
			else if (Input.GetKey ("s"))
                MoveInA (-PlayerSpeed / 2);
                    
			// STRAFE L
			if (Input.GetKey ("a") && Input.GetKey (KeyCode.LeftShift))
                MoveInB (PlayerSpeed);
            
			else if (Input.GetKey ("a"))
                MoveInB (PlayerSpeed * 0.75f);
    
			// STRAFE R
			if (Input.GetKey ("d") && Input.GetKey (KeyCode.LeftShift))
                MoveInB (-PlayerSpeed);
            
			else if (Input.GetKey ("d"))
                MoveInB (-PlayerSpeed * 0.75f);
    }
    
    /// <summary>
    /// Example: with PlayerSpeed 3.75, W with Shift stores 7.5 and S alone stores -1.875.
    /// </summary>
    public virtual void MoveInA (float Speed)
    {
        PlayerSpeedI = Speed;
        StopMovingTime = 5;
    }

    public virtual void MoveInB (float Speed)
    {
        StrafeSpeedI = Speed;
        StopStrafeTime = 5;
    }
}
