/*
 * Keeps indexed NPC slots, with each index tying together a prefab, a start point, a spawned
 * instance, a stat and a saved position. Start spawns missing instances. SaveCharecters and
 * LoadCharacters store and restore position, level name and stat in PlayerPrefs. CheckFollovers
 * refreshes stats, and CreateFollovers respawns slots whose stat is 1 beside the player. The
 * static arrays persist across scene loads.
 */
using UnityEngine;
using System;

[Serializable]
public class NPCHandler : MonoBehaviour {

public GameObject[] NPCPrefabs = new GameObject[20];
public static GameObject[] NPCPrefabsS;

public GameObject[] NPCStartPonts= new GameObject[20];

public static int ArrSize;
public static int ArrInUse;


public static GameObject[] CreatedNPC = new GameObject[20];
public static int[] NPC_Stats = new int[20];

public static bool Init;



public static float[] NPC_X;
public static float[] NPC_Y;
public static float[] NPC_Z;

public static Transform NearPlayer;
	
	public virtual void Awake () {
	// Publishes the inspector array statically; the static save, load and follower methods all
	// depend on this Awake having run.
	NPCPrefabsS = NPCPrefabs;
    }
	
	public virtual void Start () {

	// The position arrays are allocated once per run, so later scene loads keep the saved values.
	if(Init == false){
	NPC_X = new float[NPCPrefabsS.Length];
	NPC_Y = new float[NPCPrefabsS.Length];
	NPC_Z = new float[NPCPrefabsS.Length];
	Init = true;
	}
	
	ArrSize = NPCPrefabsS.Length-1;
	
	// Walks the indices from last down to 0. A slot spawns only if it has a prefab, a start point
	// and no live instance, and always with a 90-degree yaw.
	for(ArrInUse = ArrSize; ArrInUse != -1; ArrInUse--)
		if(NPCPrefabsS[ArrInUse] != null)
		  if(NPCStartPonts[ArrInUse] != null)
		  if(CreatedNPC[ArrInUse] == null)
		  CreatedNPC[ArrInUse] = (GameObject)Instantiate(NPCPrefabsS[ArrInUse], NPCStartPonts[ArrInUse].transform.position, Quaternion.Euler(0, 90, 0));
      	
	}
	
	public static void SaveCharecters(){
	
	ArrSize = NPCPrefabsS.Length-1;
	
	for(ArrInUse = ArrSize; ArrInUse != -1; ArrInUse--)
		if(CreatedNPC[ArrInUse] != null){
	
		NPC_X[ArrInUse] = CreatedNPC[ArrInUse].transform.position.x;
		NPC_Y[ArrInUse] = CreatedNPC[ArrInUse].transform.position.y;
		NPC_Z[ArrInUse] = CreatedNPC[ArrInUse].transform.position.z;
		
		// Keys carry the slot index, so slot 3 writes NPC3X, NPC3Y, NPC3Z, NPCOnLvl3 and
		// NPC3Stats.
		PlayerPrefs.SetFloat("NPC"+ArrInUse+"X", NPC_X[ArrInUse]);
		PlayerPrefs.SetFloat("NPC"+ArrInUse+"Y", NPC_Y[ArrInUse]);
		PlayerPrefs.SetFloat("NPC"+ArrInUse+"Z", NPC_Z[ArrInUse]);

		PlayerPrefs.SetString("NPCOnLvl"+ArrInUse, Application.loadedLevelName);
		
		Debug.Log("Saving character "+ArrInUse+" in "+Application.loadedLevelName);
		
		     if(CreatedNPC[ArrInUse].tag == "NPC" || CreatedNPC[ArrInUse].tag == "Monster"){
		
		     NPC_Stats[ArrInUse] = ((Monster)CreatedNPC[ArrInUse].GetComponent(typeof(Monster))).GetStat(1);
			 PlayerPrefs.SetInt("NPC"+ArrInUse+"Stats", NPC_Stats[ArrInUse]);
			}
		}
	}
	
	
	public static void LoadCharacters(){
	ArrSize = NPCPrefabsS.Length-1;
	
	
	for(ArrInUse = ArrSize; ArrInUse != -1;)	     
		
	{    
		 // The stat is read for every slot, even slots saved on another level; GetInt returns 0
		 // for a key never written.
		 NPC_Stats[ArrInUse] = PlayerPrefs.GetInt("NPC"+ArrInUse+"Stats");
		
		if(PlayerPrefs.GetString("NPCOnLvl"+ArrInUse) == Application.loadedLevelName){
			
		// A missing instance is spawned at the origin and then moved to its saved position.
		if(CreatedNPC[ArrInUse] == null)	
       	CreatedNPC[ArrInUse] = (GameObject)Instantiate (NPCPrefabsS[ArrInUse], Vector3.zero, Quaternion.Euler(0, 90, 0));
		
		CreatedNPC[ArrInUse].transform.position = new Vector3(PlayerPrefs.GetFloat("NPC"+ArrInUse+"X"), 
		                                                   PlayerPrefs.GetFloat("NPC"+ArrInUse+"Y"), 
		                                                   PlayerPrefs.GetFloat("NPC"+ArrInUse+"Z"));
		
		
		
		if(CreatedNPC[ArrInUse].tag == "NPC" || CreatedNPC[ArrInUse].tag == "Monster"){
		     NPC_Stats[ArrInUse] = PlayerPrefs.GetInt("NPC"+ArrInUse+"Stats");
		    ((Monster)CreatedNPC[ArrInUse].GetComponent(typeof(Monster))).SetStat(NPC_Stats[ArrInUse]);

			
		}
		}
		ArrInUse--;
				
		}
	}
	
	
	
	public static void CreateFollovers(){
     ArrSize = NPCPrefabsS.Length-1;
	 ArrInUse = ArrSize;
 
	 // If no player is found, NearPlayer keeps the transform from an earlier call.
	 if(GameObject.FindWithTag("Player") != null)
	 NearPlayer = GameObject.FindWithTag ("Player").transform;

     for(ArrInUse = ArrSize; ArrInUse != -1; ArrInUse--)
		
		if(NPC_Stats[ArrInUse] == 1)
		  if(NPCPrefabsS[ArrInUse].tag == "NPC" || NPCPrefabsS[ArrInUse].tag == "Monster")
		if(CreatedNPC[ArrInUse] == null && NearPlayer != null){
		
		// A follower appears 0.5 units along x from the player, and only for a slot with stat 1
		// and no live instance.
		CreatedNPC[ArrInUse] = (GameObject)Instantiate(NPCPrefabsS[ArrInUse], new Vector3(NearPlayer.position.x+0.5f, NearPlayer.position.y, NearPlayer.position.z), Quaternion.Euler(0, 90, 0));
		
		((Monster)CreatedNPC[ArrInUse].GetComponent(typeof(Monster))).FollowPlayer(true);
		}
		
		
		
	}
	
	
		/// <summary>
		/// Refreshes the stats from the live NPC- or Monster-tagged characters, so CreateFollovers
		/// sees the current values.
		/// </summary>
		public static void CheckFollovers(){
     ArrSize = NPCPrefabsS.Length-1;
	 ArrInUse = ArrSize;
 
	 

     for(ArrInUse = ArrSize; ArrInUse != -1; ArrInUse--)
		
		if(CreatedNPC[ArrInUse] != null && (CreatedNPC[ArrInUse].tag == "NPC" || CreatedNPC[ArrInUse].tag == "Monster")){
		
		NPC_Stats[ArrInUse] = ((Monster)CreatedNPC[ArrInUse].GetComponent(typeof(Monster))).GetStat(1);
		
		}
		
	}
	
}
