/*
 * Places the camera in one of two ways. It can sit behind the player or the cannon as a child with
 * a fixed local offset, or it can be free, easing toward a point offset diagonally from the player
 * and looking at it. Button 0 of MTButtons switches between the two, and DownTimer, counted down
 * in LateUpdate, blocks another switch for ten frames.
 */
using UnityEngine;
using System;

public enum CamMode { FollowPlayer, FollowPlayer3POnly }

[Serializable]
public class SideCam : MonoBehaviour {
	[NonSerialized]
	public static bool	Init;
	[NonSerialized]
	public static bool FromBehind;

	GameObject	ThisGO;
	Transform	ThisGOT;

	[NonSerialized]
	public static GameObject	Player;
	[NonSerialized]
	public static Transform		PlayerT;

	public Camera 		d;
	public Texture2D 	CamChange;
	[NonSerialized]
	public static Texture2D 	CamChangeButton;
	[NonSerialized]
	public static Rect 			CamChangeRect;
	[NonSerialized]
	public static GUIStyle	EmtyGUI;
	public GameObject	Cannon;
	[NonSerialized]
	public static Transform		CannonT;

	GameObject	CamLookPoint;

	public CamMode	CamModes;
	public int	DistanceFormCamera = 15;
	[NonSerialized]
	public static int	DownTimer = 10;

	public void Start(){
		Init = false;
		CamChangeButton = UMStats.BPc;
		EmtyGUI = UMStats.EGUI;
		ThisGO = gameObject;
		ThisGOT = ThisGO.transform;
		CamChangeRect = new Rect (Screen.width - Screen.width * 0.1f, Screen.height * 0.3f,Screen.width * 0.1f,Screen.width * 0.1f);
		if (Cannon != null)
			CannonT = Cannon.transform;
		CamLookPoint = GameObject.FindWithTag ("CamPoint");
	}
	public void Update(){
		// Setting DownTimer to 10 in this branch makes the next branch's check fail in the same
		// frame, so one press switches only once.
		if (!FromBehind && DownTimer == 0 && MTButtons.Button (0) == true) {
			SetV(1);
			FromBehind = true;
			DownTimer = 10;
		}
		if (FromBehind == true && DownTimer == 0 && MTButtons.Button (0) == true) {
			SetV(2);
			FromBehind = false;
			DownTimer = 10;
		}
	}

	public void LateUpdate () {
		if(DownTimer >0)DownTimer --;
		if (CamModes == CamMode.FollowPlayer || CamModes == CamMode.FollowPlayer3POnly) {
			if (Player == null) {
				// An object tagged CamPoint, if Start found one, is followed instead of the tagged
				// Player.
				if(CamLookPoint != null)Player =CamLookPoint;
				else Player = GameObject.FindWithTag ("Player");
				if (Player != null){ 
					PlayerT = Player.transform;
					if(FromBehind == true) SetV(1);
				}
			}
			if(!FromBehind) {
				SetV(2);
				ThisGOT.LookAt(new Vector3(PlayerT.position.x, PlayerT.position.y, PlayerT.position.z));
			}
			else if(Cannon == null)ThisGOT.LookAt(new Vector3(PlayerT.position.x, PlayerT.position.y, PlayerT.position.z));
			else ThisGOT.localRotation = Quaternion.identity;
		}
	}
	public void SetV(int Mode){
		if (Mode == 1) if(Cannon == null){
						ThisGOT.parent = PlayerT.transform;
						ThisGOT.localPosition = new Vector3(0,392,-216);
				}
				else{
					ThisGOT.parent = CannonT;
					ThisGOT.localPosition = new Vector3(0,1,-1);
				}
		if(Mode == 2)
			{
					// The first free placement jumps straight to the target, so the following Lerp
					// starts from there.
					if (Init == false){
						ThisGOT.localPosition = new Vector3(PlayerT.position.x + DistanceFormCamera, PlayerT.position.y + DistanceFormCamera, PlayerT.position.z - 1);
						Init = true;
				}
				ThisGOT.parent = null;
				// Each frame moves the fraction Time.deltaTime * 10 of the remaining gap, about a
				// sixth at 60 frames per second, toward (x + DistanceFormCamera, y +
				// DistanceFormCamera, z - 1).
				ThisGOT.localPosition = Vector3.Lerp(ThisGOT.localPosition,new Vector3(PlayerT.position.x + DistanceFormCamera, PlayerT.position.y + DistanceFormCamera, PlayerT.position.z - 1),Time.deltaTime * 10);
				
			}
	}
}
