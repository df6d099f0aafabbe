/*
 * Each frame, turns this object toward a point one unit above the player, once CamControl has
 * found the player; TargetT is static, so all instances share one target.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CamLookingTo : MonoBehaviour
{
	GameObject Target;
	[System.NonSerialized]
	public static Transform TargetT;
	GameObject ThisCamera;
	Transform ThisCameraT;
	public virtual void Start ()
	{
	
	ThisCamera = gameObject;
	ThisCameraT = ThisCamera.transform;
		
	}
	
	public virtual void Update ()
	{
	if (TargetT == null && CamControl.Player!=null) 
	{
	Target = CamControl.PlayerS;
	TargetT = Target.transform;
	}
	if (TargetT!=null) ThisCameraT.LookAt(new Vector3(TargetT.position.x, TargetT.position.y+1, TargetT.position.z));
        }
}
