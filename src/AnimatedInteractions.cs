/*
 * Plays a staged interaction while ConversationController.ConversationState equals
 * ActiveIfConversationState. During it, the script turns on an optional interaction camera, turns
 * off the player's CharacterController, sets an animator integer and pins the player to this
 * object's first child. Finding the player and calling Init happen lazily in Update.
 * DisableInteraction releases the cutscene flag, camera lock and controller once the end condition
 * holds.
 */
using UnityEngine;
using System;

[Serializable]
public class AnimatedInteractions : MonoBehaviour {

public Camera InteractionCamera;
private Transform InteractionPlace;

public int ActiveIfConversationState;

private bool Initialized;
private bool IActive;

public bool ActiveUntil;
public int ActiveUntilState;

/// <summary>
/// Static, so every instance shares the player and controller found by whichever instance
/// initializes first.
/// </summary>
public static GameObject Player;
public static CharacterController CahrCont;
public string AnimationName = string.Empty;
public int AnimationValue;
	
	// Use this for initialization
	public virtual void Start () {
	
	if(InteractionCamera != null)
	InteractionCamera.enabled = false;
	
	Initialized = false;
	IActive = false;
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	
	// Setup takes at least two frames: one to find the Player-tagged object, then Init, which
	// repeats every frame until a CharacterController is found.
	if(Initialized == false){
		if(Player == null)
			Player = GameObject.FindWithTag ("Player");
		else 
			Init();
		}
		
	
	if(Initialized == true && ConversationController.ConversationState == ActiveIfConversationState){
		ConversationController.ActionConvState = ActiveIfConversationState;
		
		if(InteractionCamera != null){
		InteractionCamera.enabled = true;
			
			CamControl.DisabledAll = true;
		}
		
		CahrCont.enabled = false;
		
		IActive = true;
		UMStats.CutSc = true;
		
		ThirdPersonDirectControl.animator.SetInteger(AnimationName, AnimationValue);
		Player.transform.position = InteractionPlace.position;
		Player.transform.rotation = InteractionPlace.rotation;
		}
	
	
	
	// Example: with ActiveIfConversationState 3, ActiveUntil true and ActiveUntilState 5, a move
	// from state 3 to 4 stops the pinning but keeps the cutscene settings. Only state 5 calls
	// DisableInteraction.
	if(ActiveUntil == false){
      if(ConversationController.ConversationState != ActiveIfConversationState)
	  if(IActive == true)
       DisableInteraction();
	}
    else {
       if(ConversationController.ConversationState == ActiveUntilState)
	  if(IActive == true)
       DisableInteraction();
	}
	
	}
	
	public virtual void Init () {
		
		CahrCont = ((CharacterController)Player.GetComponent (typeof(CharacterController)));
		InteractionPlace = transform.GetChild(0).transform;
		
		if(CahrCont != null)
		Initialized = true;
		
		}
	
	public virtual void DisableInteraction () {
		
		UMStats.CutSc = false;
		
		IActive = false;
		
		if(InteractionCamera != null){
		InteractionCamera.enabled = false;
			CamControl.DisabledAll = false;
		}
	
	CahrCont.enabled = true;
   ThirdPersonDirectControl.animator.SetInteger(AnimationName, 0);
	}
}
