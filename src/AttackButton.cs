/*
 * Draws an attack button for the item held in the right hand and shows that item's icon on it.
 * When the button is tapped outside pause and cutscenes, it asks the tagged Player's
 * ThirdPersonDirectControl to attack using the held item's type, then plays that item's sound.
 */
using UnityEngine;
using System;

[Serializable]
public class AttackButton : MonoBehaviour {
	
	[NonSerialized]
	public static Texture2D	ButtonBase;

	public float	ButtonInsertX;
	public float	ButtonInsertY;
	Rect 			ButonPosition;
	[NonSerialized]
	public static int		GetItemID;
	public GUIStyle NullGUI;
	[NonSerialized]
	public static GameObject	Player;
	public void Start(){
		// A square with sides one fifth of the screen height, placed at fractions of the screen
		// size: for example, 0.8 and 0.7 on a 1920x1080 screen give a 216-pixel button at (1536,
		// 756).
		ButonPosition = new Rect (Screen.width *ButtonInsertX, Screen.height * ButtonInsertY, Screen.height * 0.2f, Screen.height* 0.2f);
		ButtonBase = UMStats.BPc;
	}
	public void Update () {
	
	}

	public void OnGUI(){
		if (UMStats.Paused == false && UMStats.CutSc == false && UMStats.CustomPause == false) {
						if (PlaceItems.ItemInRightHand != 0) {
				GetItemID = PlaceItems.IID [PlaceItems.ItemInRightHand];
								GUI.DrawTexture (ButonPosition, ButtonBase);
				if (UMItems.IP [GetItemID] != null) GUI.DrawTexture (ButonPosition, UMItems.IP [GetItemID]);
								if (GUI.Button (ButonPosition, "", NullGUI)) {
										if(Player == null)Player = GameObject.FindWithTag ("Player");
					if (Player != null && ((ThirdPersonDirectControl)Player.GetComponent (typeof(ThirdPersonDirectControl))).PlayerCanAttack () == true) {
												if (PlaceItems.ItemTypeS [PlaceItems.ItemInRightHand] == 1)
								((ThirdPersonDirectControl)Player.GetComponent (typeof(ThirdPersonDirectControl)))
														.Attack (10, 1);// details, animation [if need] 
												if (PlaceItems.ItemTypeS [PlaceItems.ItemInRightHand] == 2)
								((ThirdPersonDirectControl)Player.GetComponent (typeof(ThirdPersonDirectControl)))
								.Attack (10, 2);// details, animation [if need] 
										if(PlaceItems.AS[PlaceItems.ItemInRightHand] != null)PlaceItems.AS[PlaceItems.ItemInRightHand].Play();
					}
								}
						}
				}
	}
}
