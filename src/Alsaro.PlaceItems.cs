/*
 * Attaches up to ten item prefabs to named mount objects in the scene and toggles them on and off,
 * keeping their state in static arrays that other code reaches through static methods. Start
 * copies the inspector fields into those arrays using slots 1 to 10. Update retries the mount
 * lookups in FindBones every 11 frames and counts DownTimer down. PressedItem maps an item ID to
 * its slot and calls PI, which does the toggle; PI acts only while DownTimer is 0 and then sets it
 * to 20, so toggles are at least 20 frames apart. SaveState and LoadState move the on/off flags
 * through PlayerPrefs, and a flag loaded as 1 is acted on when FindBones first finds that slot's
 * mount.
 */
using System;
using UnityEngine;


public class PlaceItems : MonoBehaviour {
public string PlaceForItem1;
public string PlaceForItem2;
public string PlaceForItem3;
public string PlaceForItem4;
public string PlaceForItem5;
public string PlaceForItem6;
public string PlaceForItem7;
public string PlaceForItem8;
public string PlaceForItem9;
public string PlaceForItem10;
public UnityEngine.GameObject Item1;
public UnityEngine.GameObject Item2;
public UnityEngine.GameObject Item3;
public UnityEngine.GameObject Item4;
public UnityEngine.GameObject Item5;
public UnityEngine.GameObject Item6;
public UnityEngine.GameObject Item7;
public UnityEngine.GameObject Item8;
public UnityEngine.GameObject Item9;
public UnityEngine.GameObject Item10;
public int Item1ID;
public int Item2ID;
public int Item3ID;
public int Item4ID;
public int Item5ID;
public int Item6ID;
public int Item7ID;
public int Item8ID;
public int Item9ID;
public int Item10ID;
/// <summary>
/// Arrays are sized 11 so that slots 1 to 10 index them directly; no slot-based method here uses
/// index 0.
/// </summary>
public static int ItemsTotal = 11;
/// <summary>
/// Frames left before PI accepts another toggle; Update lowers it by one per frame and PI sets it
/// to 20.
/// </summary>
public static int DownTimer = 20;
/// <summary>
/// Counts 10 down to 0, one per frame; at 0 Update runs FindBones and sets it back to 10, so
/// lookups run every 11th frame.
/// </summary>
private int Timer = 10;
public int[] ItemType = new int[PlaceItems.ItemsTotal];
public static int[] ItemTypeS = new int[PlaceItems.ItemsTotal];
public UnityEngine.AudioClip[] AttackSound = new UnityEngine.AudioClip[PlaceItems.ItemsTotal];
public static int[] IID = new int[PlaceItems.ItemsTotal];
/// <summary>
/// Slot number of the type 1 or 2 item held in the right hand, or 0 for none.
/// </summary>
public static int ItemInRightHand;
public static UnityEngine.GameObject[] SI = new UnityEngine.GameObject[PlaceItems.ItemsTotal];
public static UnityEngine.GameObject[] ItemO = new UnityEngine.GameObject[PlaceItems.ItemsTotal];
public static UnityEngine.GameObject[] PlaceForItemO = new UnityEngine.GameObject[PlaceItems.ItemsTotal];
/// <summary>
/// Per-slot flag that is 1 when the item is shown and 0 when it is hidden; SaveState writes these
/// values.
/// </summary>
public static int[] ItemStats = new int[PlaceItems.ItemsTotal];
public static UnityEngine.AudioSource[] AS = new UnityEngine.AudioSource[PlaceItems.ItemsTotal];
public static UnityEngine.GameObject ThisObject;
public static int IT;
public void  Start (){
IT = ItemsTotal;
ThisObject = this.gameObject;
// Arrays are reference types, so this shares the inspector array rather than copying it, and later
// changes to ItemType show through ItemTypeS.
ItemTypeS = ItemType;
ItemInRightHand = 0;
SI[1] = Item1;
SI[2] = Item2;
SI[3] = Item3;
SI[4] = Item4;
SI[5] = Item5;
SI[6] = Item6;
SI[7] = Item7;
SI[8] = Item8;
SI[9] = Item9;
SI[10] = Item10;
IID[1] = Item1ID;
IID[2] = Item2ID;
IID[3] = Item3ID;
IID[4] = Item4ID;
IID[5] = Item5ID;
IID[6] = Item6ID;
IID[7] = Item7ID;
IID[8] = Item8ID;
IID[9] = Item9ID;
IID[10] = Item10ID;
// Walks IT from 10 down to 0 and adds one AudioSource to this object for each non-null clip; index
// 0 is also checked here.
while(IT != 0){
IT--;
if (AttackSound[IT] != null){
AS[IT] = (UnityEngine.AudioSource)ThisObject.AddComponent(typeof(UnityEngine.AudioSource));
AS[IT].clip = AttackSound[IT];
}
}
}
public void  Update (){
if (Timer != 0){
Timer--;
}
else{
FindBones();
Timer = 10;
}
// DownTimer is static, so it only counts down while some PlaceItems instance is updating.
if (DownTimer != 0){
DownTimer--;
}
}
/// <summary>
/// Tests every slot with no early exit. If two slots share an ID, the first PI call sets DownTimer
/// to 20, so the second call does nothing.
/// </summary>
public static void  PressedItem ( int PressedID  ){
if (PressedID == IID[1]){
PI(1);
}
if (PressedID == IID[2]){
PI(2);
}
if (PressedID == IID[3]){
PI(3);
}
if (PressedID == IID[4]){
PI(4);
}
if (PressedID == IID[5]){
PI(5);
}
if (PressedID == IID[6]){
PI(6);
}
if (PressedID == IID[7]){
PI(7);
}
if (PressedID == IID[8]){
PI(8);
}
if (PressedID == IID[9]){
PI(9);
}
if (PressedID == IID[10]){
PI(10);
}
}
/// <summary>
/// Keys are "ItemState" plus the slot number, 1 to 10.
/// </summary>
public static void  SaveState (  ){
UnityEngine.PlayerPrefs.SetInt("ItemState1",ItemStats[1]);
UnityEngine.PlayerPrefs.SetInt("ItemState2",ItemStats[2]);
UnityEngine.PlayerPrefs.SetInt("ItemState3",ItemStats[3]);
UnityEngine.PlayerPrefs.SetInt("ItemState4",ItemStats[4]);
UnityEngine.PlayerPrefs.SetInt("ItemState5",ItemStats[5]);
UnityEngine.PlayerPrefs.SetInt("ItemState6",ItemStats[6]);
UnityEngine.PlayerPrefs.SetInt("ItemState7",ItemStats[7]);
UnityEngine.PlayerPrefs.SetInt("ItemState8",ItemStats[8]);
UnityEngine.PlayerPrefs.SetInt("ItemState9",ItemStats[9]);
UnityEngine.PlayerPrefs.SetInt("ItemState10",ItemStats[10]);
}
/// <summary>
/// PlayerPrefs.GetInt returns 0 for a missing key, so slots that were never saved load as off. For
/// a restore to appear, this must run before FindBones finds the mount.
/// </summary>
public static void  LoadState (  ){
ItemStats[1] = UnityEngine.PlayerPrefs.GetInt("ItemState1");
ItemStats[2] = UnityEngine.PlayerPrefs.GetInt("ItemState2");
ItemStats[3] = UnityEngine.PlayerPrefs.GetInt("ItemState3");
ItemStats[4] = UnityEngine.PlayerPrefs.GetInt("ItemState4");
ItemStats[5] = UnityEngine.PlayerPrefs.GetInt("ItemState5");
ItemStats[6] = UnityEngine.PlayerPrefs.GetInt("ItemState6");
ItemStats[7] = UnityEngine.PlayerPrefs.GetInt("ItemState7");
ItemStats[8] = UnityEngine.PlayerPrefs.GetInt("ItemState8");
ItemStats[9] = UnityEngine.PlayerPrefs.GetInt("ItemState9");
ItemStats[10] = UnityEngine.PlayerPrefs.GetInt("ItemState10");
}
/// <summary>
/// Only clears the flags; items already spawned keep their current active state.
/// </summary>
public static void  ResetState (  ){
ItemStats[1] = 0;
ItemStats[2] = 0;
ItemStats[3] = 0;
ItemStats[4] = 0;
ItemStats[5] = 0;
ItemStats[6] = 0;
ItemStats[7] = 0;
ItemStats[8] = 0;
ItemStats[9] = 0;
ItemStats[10] = 0;
}
/// <summary>
/// A slot is looked up only while its mount is still null. GameObject.Find returns null when no
/// active object has that name, so the slot is tried again on the next pass, 11 frames later.
/// </summary>
public void  FindBones (  ){
if (PlaceForItem1 != null && PlaceForItemO[1] == null){
PlaceForItemO[1] = UnityEngine.GameObject.Find(PlaceForItem1);
// Brings back an item that was saved as on. This toggle goes through PI, which only takes effect
// while DownTimer is 0, so DownTimer is cleared first.
if (ItemStats[1] == 1){
DownTimer = 0;
PI(1);
}
}
if (PlaceForItem2 != null && PlaceForItemO[2] == null){
PlaceForItemO[2] = UnityEngine.GameObject.Find(PlaceForItem2);
if (ItemStats[2] == 1){
DownTimer = 0;
PI(2);
}
}
if (PlaceForItem3 != null && PlaceForItemO[3] == null){
PlaceForItemO[3] = UnityEngine.GameObject.Find(PlaceForItem3);
if (ItemStats[3] == 1){
DownTimer = 0;
PI(3);
}
}
if (PlaceForItem4 != null && PlaceForItemO[4] == null){
PlaceForItemO[4] = UnityEngine.GameObject.Find(PlaceForItem4);
if (ItemStats[4] == 1){
DownTimer = 0;
PI(4);
}
}
if (PlaceForItem5 != null && PlaceForItemO[5] == null){
PlaceForItemO[5] = UnityEngine.GameObject.Find(PlaceForItem5);
if (ItemStats[5] == 1){
DownTimer = 0;
PI(5);
}
}
if (PlaceForItem6 != null && PlaceForItemO[6] == null){
PlaceForItemO[6] = UnityEngine.GameObject.Find(PlaceForItem6);
if (ItemStats[6] == 1){
DownTimer = 0;
PI(6);
}
}
if (PlaceForItem7 != null && PlaceForItemO[7] == null){
PlaceForItemO[7] = UnityEngine.GameObject.Find(PlaceForItem7);
if (ItemStats[7] == 1){
DownTimer = 0;
PI(7);
}
}
if (PlaceForItem8 != null && PlaceForItemO[8] == null){
PlaceForItemO[8] = UnityEngine.GameObject.Find(PlaceForItem8);
if (ItemStats[8] == 1){
DownTimer = 0;
PI(8);
}
}
if (PlaceForItem9 != null && PlaceForItemO[9] == null){
PlaceForItemO[9] = UnityEngine.GameObject.Find(PlaceForItem9);
if (ItemStats[9] == 1){
DownTimer = 0;
PI(9);
}
}
if (PlaceForItem10 != null && PlaceForItemO[10] == null){
PlaceForItemO[10] = UnityEngine.GameObject.Find(PlaceForItem10);
if (ItemStats[10] == 1){
DownTimer = 0;
PI(10);
}
}
}
/// <summary>
/// Toggles slot ItemNO. The first call instantiates the item under its mount; later calls flip it
/// between active and inactive. ItemStats keeps 1 for on and 0 for off. Nothing happens while the
/// mount is not found, so FindBones tries the slot again.
/// </summary>
public static void  PI ( int ItemNO  ){
if (DownTimer == 0 && PlaceForItemO[ItemNO] != null){
if (ItemTypeS[ItemNO] == 1 || ItemTypeS[ItemNO] == 2){
// For items of type 1 or 2, toggling the slot already in hand empties the hand: with
// ItemInRightHand at 3, PI(3) sets it to 0 and PI(5) sets it to 5.
if (ItemInRightHand != ItemNO){
ItemInRightHand = ItemNO;
} else {
ItemInRightHand = 0;
}
}
if (ItemO[ItemNO] == null){
// Needs SI filled for this slot; Instantiate fails if it is null.
ItemO[ItemNO] = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(SI[ItemNO],PlaceForItemO[ItemNO].transform.position,PlaceForItemO[ItemNO].transform.rotation);
// The item spawns at the mount's position and rotation, and parenting it afterwards makes it
// follow the mount.
ItemO[ItemNO].transform.parent = PlaceForItemO[ItemNO].transform;
ItemStats[ItemNO] = 1;
} else if (ItemO[ItemNO].activeInHierarchy == true){
ItemStats[ItemNO] = 0;
ItemO[ItemNO].SetActive(false);
} else {
// Reached when activeInHierarchy is false, which is also the case when the mount or one of its
// parents is inactive; the item is set active and flagged 1.
ItemStats[ItemNO] = 1;
ItemO[ItemNO].SetActive(true);
}
DownTimer = 20;
}
}
}
