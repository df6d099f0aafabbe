/*
 * Keeps the inventory as static counts per item ID plus key flags, maps inspector-assigned
 * textures into the IP lookup, and saves, loads or clears them through PlayerPrefs. Start must run
 * first: it copies InventorySize into IS, which bounds every item loop. Update watches
 * UMStats.ResetItems and clears the inventory once when another script raises it. GiveItem,
 * CheckItem, GiveKey and CheckKey work on the shared arrays directly.
 */
using System;
using UnityEngine;

[System.Serializable]
public class UMItems : MonoBehaviour {

	public int InventorySize = 40;
	/// <summary>
	/// Copy of InventorySize set in Start; while it is 0 the save, load and reset loops do nothing.
	/// </summary>
	public static int IS;
	/// <summary>
	/// Counter shared by the static loops; each loop leaves it at 0.
	/// </summary>
	public static int InventSize = 40;
	
	/// <summary>
	/// Index 0 is not used; slots 1 to 40 hold item counts, so an InventorySize above 40 would
	/// index past the end.
	/// </summary>
	public static int[] Item = new int[40+1]; 
	/// <summary>
	/// Keys use indexes 1 to 10, set to 1 when held.
	/// </summary>
	public static int[] Key = new int[10+1]; 
	
	/// <summary>
	/// IP[n] holds the picture for item n once Start has run.
	/// </summary>
	public static Texture2D[] IP = new Texture2D[40+1]; 

	public Texture2D ItemPic_1;
	public Texture2D ItemPic_2;
	public Texture2D ItemPic_3;
	public Texture2D ItemPic_4;
	public Texture2D ItemPic_5;
	public Texture2D ItemPic_6;
	public Texture2D ItemPic_7;
	public Texture2D ItemPic_8;
	public Texture2D ItemPic_9;
	public Texture2D ItemPic_10;
	public Texture2D ItemPic_11;
	public Texture2D ItemPic_12;
	public Texture2D ItemPic_13;
	public Texture2D ItemPic_14;
	public Texture2D ItemPic_15;
	public Texture2D ItemPic_16;
	public Texture2D ItemPic_17;
	public Texture2D ItemPic_18;
	public Texture2D ItemPic_19;
	public Texture2D ItemPic_20;
	public Texture2D ItemPic_21;
	public Texture2D ItemPic_22;
	public Texture2D ItemPic_23;
	public Texture2D ItemPic_24;
	public Texture2D ItemPic_25;
	public Texture2D ItemPic_26;
	public Texture2D ItemPic_27;
	public Texture2D ItemPic_28;
	public Texture2D ItemPic_29;
	public Texture2D ItemPic_30;
	public Texture2D ItemPic_31;
	public Texture2D ItemPic_32;
	public Texture2D ItemPic_33;
	public Texture2D ItemPic_34;
	public Texture2D ItemPic_35;
	public Texture2D ItemPic_36;
	public Texture2D ItemPic_37;
	public Texture2D ItemPic_38;
	public Texture2D ItemPic_39;
	public Texture2D ItemPic_40;

	public static string ItemName = "";
	

	public void Start() {
		IS = InventorySize;
		IP[1] = ItemPic_1;	IP[2] = ItemPic_2;	IP[3] = ItemPic_3;	IP[4] = ItemPic_4;	IP[5] = ItemPic_5;
		IP[6] = ItemPic_6;	IP[7] = ItemPic_7;	IP[8] = ItemPic_8;	IP[9] = ItemPic_9;	IP[10] = ItemPic_10;
		IP[11] = ItemPic_11;	IP[12] = ItemPic_12;	IP[13] = ItemPic_13;	IP[14] = ItemPic_14;	IP[15] = ItemPic_15;
		IP[16] = ItemPic_16;	IP[17] = ItemPic_17;	IP[18] = ItemPic_18;	IP[19] = ItemPic_19;	IP[20] = ItemPic_20;
		IP[21] = ItemPic_21;	IP[22] = ItemPic_22;	IP[23] = ItemPic_23;	IP[24] = ItemPic_24;	IP[25] = ItemPic_25;
		IP[26] = ItemPic_26;	IP[27] = ItemPic_27;	IP[28] = ItemPic_28;	IP[29] = ItemPic_29;	IP[30] = ItemPic_30;
		IP[31] = ItemPic_31;	IP[32] = ItemPic_32;	IP[33] = ItemPic_33;	IP[34] = ItemPic_34;	IP[35] = ItemPic_35;
		IP[36] = ItemPic_36;	IP[37] = ItemPic_37;	IP[38] = ItemPic_38;	IP[39] = ItemPic_39;	IP[40] = ItemPic_40;
	}

	public void Update () {
		if(UMStats.ResetItems == true) {
			ResetItems();
			UMStats.ResetItems = false;
		}
	}

	public static void SaveItems() {
		InventSize = IS;

		// Counts down from IS to 1, writing keys Item_IS down to Item_1.
		while(InventSize != 0) {
			PlayerPrefs.SetInt ("Item_"+InventSize, Item[InventSize]);
			InventSize --;
		}
		
		PlayerPrefs.SetInt ("Key_1", Key[1]);
		PlayerPrefs.SetInt ("Key_2", Key[2]);
		PlayerPrefs.SetInt ("Key_3", Key[3]);
		PlayerPrefs.SetInt ("Key_4", Key[4]);
		PlayerPrefs.SetInt ("Key_5", Key[5]);
		PlayerPrefs.SetInt ("Key_6", Key[6]);
		PlayerPrefs.SetInt ("Key_7", Key[7]);
		PlayerPrefs.SetInt ("Key_8", Key[8]);
		PlayerPrefs.SetInt ("Key_9", Key[9]);
		PlayerPrefs.SetInt ("Key_10", Key[10]);
	}
	
	public static void LoadItems() {
		InventSize = IS;

		while(InventSize != 0) {
			// Missing keys read as 0, so with no save the slot becomes empty.
			Item[InventSize] = PlayerPrefs.GetInt ("Item_"+InventSize);
			InventSize --;
		}

		Key[1] = PlayerPrefs.GetInt ("Key_1");
		Key[2] = PlayerPrefs.GetInt ("Key_2");
		Key[3] = PlayerPrefs.GetInt ("Key_3");
		Key[4] = PlayerPrefs.GetInt ("Key_4");
		Key[5] = PlayerPrefs.GetInt ("Key_5");
		Key[6] = PlayerPrefs.GetInt ("Key_6");
		Key[7] = PlayerPrefs.GetInt ("Key_7");
		Key[8] = PlayerPrefs.GetInt ("Key_8");
		Key[9] = PlayerPrefs.GetInt ("Key_9");
		Key[10] = PlayerPrefs.GetInt ("Key_10");
	}
	
	public static void ResetItems() {
		InventSize = IS;

		while(InventSize != 0) {
			Item[InventSize] = 0;
			InventSize --;
		}
		
		Key[1] = 0;
		Key[2] = 0;
		Key[3] = 0;
		Key[4] = 0;
		Key[5] = 0;
		Key[6] = 0;
		Key[7] = 0;
		Key[8] = 0;
		Key[9] = 0;
		Key[10] = 0;
		PlaceItems.ResetState();
	}

	public static void GiveItem( int NOfItems, int ItemID) {
		// Counts are added without a bound; a negative NOfItems lowers the count.
		Item[ItemID] += NOfItems;
		// The count is added regardless; only the message depends on Connector.MessLineCon.
		if(Connector.MessLineCon == true) {
		
			// Only ID 39 sets a name; other IDs show whatever ItemName last held.
			if(ItemID == 39)
				ItemName = UMLang.Item_39T;
			
			UMMessageLine.ShowMsg( ItemName + " + " + NOfItems );
		}
	}
	
	public static int CheckItem( int ItemID ) {
		return Item[ItemID];
	}
	
	public static void GiveKey( int KeyID ) {
		// Giving the same key again leaves it at 1.
		Key[KeyID] = 1;
		Debug.Log("Key №"+KeyID+"given to player");
	}
	
	public static int CheckKey( int KeyID ) {
		// Any value other than 1 counts as not held.
		if(Key[KeyID] == 1) 
			return 1;
		
		return 0;
	}
	
}
