/*
 * Each frame, enables only the camera nearest the player among up to five assigned cameras and
 * disables the rest. Update finds the object tagged "Player" and caches its transform. It also
 * publishes the player in the static PlayerS, which CamLookingTo reads to aim its camera. A camera
 * that is not assigned keeps its starting distance of 10000, so it almost never counts as nearest.
 * Setting the static DisabledAll from elsewhere turns every assigned camera off instead.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CamControl : MonoBehaviour
{
	[System.NonSerialized]
	public static GameObject Player;
	Transform PlayerT;
	Vector3 PlayerPos;
	[System.NonSerialized]
	public static GameObject PlayerS;
	public Camera Cam1;
	public Camera Cam2;
	public Camera Cam3;
	public Camera Cam4;
	public Camera Cam5;
	Transform Cam1T;
	Transform Cam2T;
	Transform Cam3T;
	Transform Cam4T;
	Transform Cam5T;
	/// <summary>
	/// A starting distance of 10000 stands for an absent camera: with Cam3 unset, P2C3 stays 10000,
	/// so Cam1 at 12 units still wins.
	/// </summary>
	float P2C1 = 10000.0f;
	float P2C2 = 10000.0f;
	float P2C3 = 10000.0f;
	float P2C4 = 10000.0f;
	float P2C5 = 10000.0f;
	[System.NonSerialized]
	public static bool DisabledAll;
	
	/// <summary>
	/// Update reads CamNT whenever CamN is non-null, so it relies on Start having cached these
	/// transforms first.
	/// </summary>
	public virtual void Start ()
	{
	//Finding Players cams and there Transforms once!
		
		if (Cam1 != null) Cam1T = Cam1.gameObject.transform;
		if (Cam2 != null) Cam2T = Cam2.gameObject.transform;
		if (Cam3 != null) Cam3T = Cam3.gameObject.transform;
		if (Cam4 != null) Cam4T = Cam4.gameObject.transform;
		if (Cam5 != null) Cam5T = Cam5.gameObject.transform;		
	}
	//Change active camera
	public virtual void Update ()
	{
	if (Player == null) Player = GameObject.FindWithTag("Player");
	if(Player != null && PlayerT==null)
	{
		PlayerS = Player;
		PlayerT = Player.transform;
		
	}
	// Until a player exists the cameras are left as they are, unless DisabledAll is set.
	if (!DisabledAll && PlayerT != null)
	{
	PlayerPos = PlayerT.position;
	if (Cam1 != null) P2C1 = Vector3.Distance(PlayerPos, Cam1T.position);
	if (Cam2 != null) P2C2 = Vector3.Distance(PlayerPos, Cam2T.position);
	if (Cam3 != null) P2C3 = Vector3.Distance(PlayerPos, Cam3T.position);
	if (Cam4 != null) P2C4 = Vector3.Distance(PlayerPos, Cam4T.position);
	if (Cam5 != null) P2C5 = Vector3.Distance(PlayerPos, Cam5T.position);
	
	// The tests are strict, so if Cam1 and Cam2 are both 5 units away and nearest, both are
	// disabled and no camera is on.
	if (Cam1 != null) if ((P2C1<P2C2)&&(P2C1<P2C3)&&(P2C1<P2C4)&&(P2C1<P2C5)) Cam1.enabled = true; else Cam1.enabled = false;
	if (Cam2 != null) if ((P2C2<P2C1)&&(P2C2<P2C3)&&(P2C2<P2C4)&&(P2C2<P2C5)) Cam2.enabled = true; else Cam2.enabled = false;
	if (Cam3 != null) if ((P2C3<P2C1)&&(P2C3<P2C2)&&(P2C3<P2C4)&&(P2C3<P2C5)) Cam3.enabled = true; else Cam3.enabled = false;
	if (Cam4 != null) if ((P2C4<P2C1)&&(P2C4<P2C2)&&(P2C4<P2C3)&&(P2C4<P2C5)) Cam4.enabled = true; else Cam4.enabled = false;
	if (Cam5 != null) if ((P2C5<P2C1)&&(P2C5<P2C2)&&(P2C5<P2C3)&&(P2C5<P2C4)) Cam5.enabled = true; else Cam5.enabled = false;
	}
	else if (DisabledAll)
	{
	if (Cam1 != null) Cam1.enabled = false;
	if (Cam2 != null) Cam2.enabled = false;
	if (Cam3 != null) Cam3.enabled = false;
	if (Cam4 != null) Cam4.enabled = false;
	if (Cam5 != null) Cam5.enabled = false;
	}
	}
}
