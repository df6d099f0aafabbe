using UnityEngine;

public class CharacterInteractor : MonoBehaviour
{
private RaycastHit hit;
private RaycastHit LastItemHit;
	
	
[System.NonSerialized]
public static GameObject RayObj;
[System.NonSerialized]
public static Transform RayObjT;
private Vector3 RayFwd;
private int layerMask;

private	Rect Buttons;
[System.NonSerialized]
public static int ItemType;

private int ResetScan = 5;
[System.NonSerialized]
public static int BeaconV;

private GUIStyle LocalGUI;

public bool AlternativeSave;

	void Start()
	{
		LocalGUI = UMStats.AMG;
		Buttons = new Rect(Screen.width*0.6f, Screen.height*0.4f, Screen.width*0.3f, Screen.height*0.1f);
		if (Connector.FPSCon == true)
		Init(1);
		else
		Init(2);
	}
	void Update ()
	{	
		// Clears only bit 10, so the raycast hits every layer except layer 10 (1 << 10 = 1024,
		// inverted keeps all other bits).
		layerMask = 1 << 10;
		layerMask = ~layerMask;
		
		if (RayObj != null && UMStats.CutSc == false && UMStats.Paused == false)
		{	
			// ItemType holds for five frames after the last matching hit, so a single missed ray
			// does not make the button flicker; after five frames with no match it falls back to
			// 0.
			if (ResetScan != 0)
				ResetScan--;
			else ItemType = 0;
	 		RayFwd = RayObjT.TransformDirection (Vector3.forward);
	
	  		// The ray starts one unit above the origin object's pivot and reaches at most 4 units
	  		// forward. A miss keeps the last hit, so a button still held works on what it showed.
	  		RaycastHit rayHit;
	  		if (Physics.Raycast (new Vector3 (RayObjT.position.x, RayObjT.position.y + 1, RayObjT.position.z), RayFwd, out rayHit, 4, layerMask))
	  		{
				 hit = rayHit;
				 // Each tag sets its own ItemType code and reloads ResetScan; OnGUI reads these
				 // codes, so the numbers here and there must stay in step.
				 if (hit.collider.tag == "OpenDoor")
				{
				 ItemType = 1;
				 ResetScan = 5;
				}
				
				if (hit.collider.tag == "NPC")
				{
				 ItemType = 2;
				 ResetScan = 5;
				((NPCTalk)hit.collider.GetComponent(typeof(NPCTalk))).ShowSign();
				}
				
	   			if (hit.collider.tag == "ClosedDoor")
				{
				 ItemType = 3;
				 ResetScan = 5;
				}
				
				if (hit.collider.tag == "ChildDoor")
				{
				 ItemType = 4;
				 ResetScan = 5;
				}
				
				if (hit.collider.tag == "Item")
				{
				 ItemType = 5;
				 ResetScan = 5;
				 // Kept apart from hit because hit is overwritten by each later hit and may no
				 // longer point at the item when the take button is pressed.
				 LastItemHit = hit;
				}
				
				if (hit.collider.tag == "SaveGame")
				{
				 ItemType = 6;
				 ResetScan = 5;
				}
				
				if (hit.collider.tag == "WarpZone")
				{
				 ItemType = 7;
				 ResetScan = 5;
				}
				
				if (hit.collider.tag == "Comment")
				{
				 ItemType = 8;
				 ResetScan = 5;
				}
				if (hit.collider.tag == "MessBox")
				{
				 ItemType = 9;
				 ResetScan = 5;
				}
				
				
				
				// Custom tags get codes from 100 up, and OnGUI has no branch for them.
				if (hit.collider.tag == "Custom_Object_1")
				{
				 ItemType = 100;
				 ResetScan = 5;
				}
				if (hit.collider.tag == "Custom_Object_2")
				{
				 ItemType = 101;
				 ResetScan = 5;
				}
				if (hit.collider.tag == "Custom_Object_3")
				{
				 ItemType = 102;
				 ResetScan = 5;
				}
				if (hit.collider.tag == "Custom_Object_4")
				{
				 ItemType = 103;
				 ResetScan = 5;
				}
				if (hit.collider.tag == "Custom_Object_5")
				{
				 ItemType = 104;
				 ResetScan = 5;
				}
				if (hit.collider.tag == "Custom_Object_6")
				{
				 ItemType = 105;
				 ResetScan = 5;
				}
	   		}
		}
	}
	
	void OnGUI()
	{
		if (UMStats.Paused == false && UMStats.CustomPause == false)
		{
				// The E key triggers the same action as the button; OnGUI can run several times
				// per frame, and GetKeyDown stays true for that whole frame, so ItemType is
				// cleared after the first run that saw E.
				if (ItemType == 1)
				if (GUI.Button(Buttons, UMLang.OpenT+"/"+UMLang.CloseT, LocalGUI) || Input.GetKeyDown(KeyCode.E))
				hit.collider.SendMessage("OpCl");
				
				if (ItemType == 2)
				if (GUI.Button(Buttons, UMLang.TalkT, LocalGUI) || Input.GetKeyDown(KeyCode.E))
				((NPCTalk)hit.collider.GetComponent(typeof(NPCTalk))).TalkTo();
				
				if (ItemType == 3)
				if (GUI.Button(Buttons, UMLang.OpenT+"/"+UMLang.CloseT, LocalGUI) || Input.GetKeyDown(KeyCode.E))
				if(Connector.MessLineCon == true)
				UMMessageLine.ShowMsg(1);
	
				if (ItemType == 4)
				if (GUI.Button(Buttons, UMLang.OpenT+"/"+UMLang.CloseT, LocalGUI) || Input.GetKeyDown(KeyCode.E))
				hit.collider.transform.parent.gameObject.SendMessage("OpCl");
	
				if (ItemType == 5)
				if (GUI.Button(Buttons, UMLang.TakeT, LocalGUI) || Input.GetKeyDown(KeyCode.E))
				{
				// Cleared first so the take branch does not run again in the same frame.
				ItemType = 0;
				if (LastItemHit.collider != null)
				Destroy(((LastItemHit.collider).gameObject));
				
				
				// The item is chosen by the name of LastItemHit, not hit, and the stored counts go
				// by fixed slot numbers; BeaconV records the slot last picked up.
				if(LastItemHit.collider.name == "TT_item")
				{
				UMItems.Item[10] = UMItems.Item[10]+1;
				UMItems.Item[39] = UMItems.Item[39]+8;
				}
				
				if(LastItemHit.collider.name == "Clin_item")
				{			
				UMItems.Item[11] = UMItems.Item[11]+1;
				UMItems.Item[39] = UMItems.Item[39]+30;
				BeaconV = 11;
				}
				
				if(LastItemHit.collider.name == "Candle")
				{
				UMItems.Item[37] = UMItems.Item[37]+1;
				BeaconV = 37;
				}
				
				if(LastItemHit.collider.name == "Gear_item")
				{			
				UMItems.Item[38] = UMItems.Item[38]+1;
				BeaconV = 38;
				}
				if(LastItemHit.collider.name == "Clip_item")
				UMItems.Item[39] = UMItems.Item[39]+8;
				
				if(LastItemHit.collider.name == "Heal_item")
				{
				UMItems.Item[20] = UMItems.Item[20]+1;
				BeaconV = 20;
				}
				
				if(LastItemHit.collider.name == "Bronze_key")
				UMItems.GiveKey(1);
				}
				
				if (AlternativeSave == false && ItemType == 6)
				if (GUI.Button(Buttons, UMLang.SaveGame, LocalGUI) || Input.GetKeyDown(KeyCode.E))
				UMSaveLoad.SavePlayer();
	
				
				
				if (ItemType == 7)
				if (GUI.Button(Buttons, UMLang.OpenT+"/"+UMLang.CloseT, LocalGUI) || Input.GetKeyDown(KeyCode.E))
				hit.collider.SendMessage("LoadLevel");
				
				if (ItemType == 8)
				if (GUI.Button(Buttons, UMLang.LookT, LocalGUI) || Input.GetKeyDown(KeyCode.E))
				hit.collider.SendMessage("ShowComment");
				
				if (ItemType == 9)
				if (GUI.Button(Buttons, UMLang.LookT, LocalGUI) || Input.GetKeyDown(KeyCode.E))
				hit.collider.SendMessage("ShowMessBox");
				
				if (Input.GetKeyDown(KeyCode.E))
				ItemType = 0;
		}
	}

	
	/// <summary>
	/// Mode 1 casts from the main camera, mode 2 from the object tagged Player; an origin already
	/// set is kept either way.
	/// </summary>
	public static void Init(int Mode)
	{
		if (Mode == 1)
		{
		if (RayObj == null && Camera.main != null)
		{
		RayObj = Camera.main.gameObject;
		Debug.Log("Interactor: Raycasting from camera.");
		}
		
		if (RayObj == null)
		Debug.Log("Interactor: Fail to start raycasting from main camera for some reason.");
		else
		RayObjT = RayObj.transform;
		}
		
		if (Mode == 2)
		{
		if (RayObj == null)
			{
			RayObj = GameObject.FindWithTag("Player");
			if (RayObj != null)
			Debug.Log("Interactor: Raycasting from Player.");
			}
		
		if (RayObj != null)
		RayObjT = RayObj.transform;
		}
	}
}
