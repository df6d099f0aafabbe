/*
 * Shares scene-wide state through static fields that other scripts read and write, and spawns the
 * player when a scene has none. Awake records the scene name and sets FPSCon before any Start
 * runs, so CharacterInteractor.Start can choose where to cast its rays from. Start checks for
 * named scene objects, and Update handles heal and mana requests posted through
 * PressedItemInInventory.
 */
using UnityEngine;

public class Connector : MonoBehaviour
{
public string Player1ObjName = "Player";


[System.NonSerialized]
public static GameObject Player;
[System.NonSerialized]
public static CharacterController CahrCont;

public GameObject PlayerPrefab;

[System.NonSerialized]
public static int PressedItemInInventory;

[System.NonSerialized]
public static Camera MainCamera;

[System.NonSerialized]
public static string PON = "";

[System.NonSerialized]
public static int PlaySound;

[System.NonSerialized]
public static string CurrentScene = "";

[System.NonSerialized]
public static int JoyInputX;
[System.NonSerialized]
public static int JoyInputY;
[System.NonSerialized]
public static int JoyInputRX;
[System.NonSerialized]
public static int JoyInputRY;

[System.NonSerialized]
public static bool InventUpCon;
[System.NonSerialized]
public static bool MessLineCon;
[System.NonSerialized]
public static bool QestSysCon;
[System.NonSerialized]
public static bool FPSCon;


[System.NonSerialized]
public static int MonsterKilled;
[System.NonSerialized]
public static int MonsterRev;
[System.NonSerialized]
public static int BulletsInMagazine;

[System.NonSerialized]
public static float LocalTimer;
 void Awake()
 {
 CurrentScene = Application.loadedLevelName;
 // The static value survives scene loads, so it is cleared first and set again only when this
 // scene has the object.
 FPSCon = false;
 	if (GameObject.Find("FPS_Shooting")!=null)
	{
	FPSCon = true;
	Debug.Log("Connector: FPS - ok."); 
	}
 }
 
    // Use this for initialization
 void Start()
 {

	// No player is spawned in the scene named by UMStats.MMN, or when a Player-tagged object
	// already exists.
	if(GameObject.FindWithTag("Player") == null && CurrentScene!=UMStats.MMN)
	GeneratePlayer();
	
	// This code only sets these flags to true, so a flag set in one scene stays true in later
	// scenes.
	if (GameObject.Find("InventoryUP") != null)
	{
	InventUpCon = true;
	Debug.Log("Connector: Inventory found."); 
	}

	if (GameObject.Find("MessageLine") != null)
	{
	MessLineCon = true;
	Debug.Log("Connector: Mess line found."); 
	}
	
	if (GameObject.Find("QuestSys") != null)
		QestSysCon = true;
 }
 
 void Update()
 {
			// The code works as a one-shot request: it is cleared before the effect runs, so each
			// request is applied once.
			if (PressedItemInInventory == 20)
			{
			PressedItemInInventory = 0;
			UMHar.Heal(25, 20);
			}
			
			if (PressedItemInInventory == 21)
			{
			PressedItemInInventory = 0;
			UMHar.Heal(50, 21);
			}
			
			if (PressedItemInInventory == 22)
			{
			PressedItemInInventory = 0;
			UMHar.RestoreMana(50, 22);
			}
 }
 
[System.NonSerialized]
public static bool PlayerIsBusy;
 
 
public static void CamInit()
{
MainCamera = Camera.main;
}
 
  public void GeneratePlayer()
  {
  if(PlayerPrefab!=null)
  {
  // The player is spawned at the origin; PlacePlayer then moves it to the warp exit.
  Player = (GameObject)Object.Instantiate(PlayerPrefab, new Vector3(0, 0, 0), Quaternion.identity) ;
  CahrCont = (CharacterController)Player.GetComponent(typeof(CharacterController));
  }
  
  
  // Init(2) looks up the Player tag, so it has to come after the Instantiate; it runs even when no
  // prefab is set.
  CharacterInteractor.Init(2);
  WarpExitController.PlacePlayer(UMStats.UsedWarpDoor);
  NPCHandler.CreateFollovers();
  }
  
  
  public static void NextLevel()
  {
  NPCHandler.CheckFollovers();
  }
}
