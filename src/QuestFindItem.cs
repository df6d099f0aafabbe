/*
 * Counts pickups of one item ID and completes a quest when the count reaches the target. When
 * CharacterInteractor.BeaconV equals ItemID, Update consumes it by resetting it to 0 and adds one
 * to the count. OnGUI shows the count while the quest is active. The counters are static, so all
 * instances share them.
 */
using UnityEngine;


public class QuestFindItem : MonoBehaviour {
public int ItemID;
public UnityEngine.Texture2D ItemPortrait;
private UnityEngine.Rect PortraitR;
private UnityEngine.Rect CounterR;
public int NowManyItemsToCollect;
public static int CollectedItems = 0;
public bool ActiveAtStart;
public int QestID;
public int SetQestStateIfComplited;
private int ItemsAtBeginning;
public static bool QestIsActive;
public static bool QuestComplited;
public void  Start (){
QuestComplited = false;
CollectedItems = 0;
if (ActiveAtStart == true){
InitQ();
} else {
QestIsActive = false;
}
PortraitR = new UnityEngine.Rect(UnityEngine.Screen.width*0.8f,UnityEngine.Screen.height*0.2f,UnityEngine.Screen.width*0.07f,UnityEngine.Screen.width*0.07f);
CounterR = new UnityEngine.Rect(UnityEngine.Screen.width*0.9f,UnityEngine.Screen.height*0.2f,UnityEngine.Screen.width*0.07f,UnityEngine.Screen.width*0.07f);
}
public void  Update (){
// This check runs before the pickup below, so completion lands one frame after the last item; with
// a target of 0 it completes on the first Update.
if (!QuestComplited && NowManyItemsToCollect == CollectedItems){
QuestComplited = true;
UnityEngine.Debug.Log("Quest: Quest complited.");
UMQuests.SetQuest(QestID,SetQestStateIfComplited);
}
if (CharacterInteractor.BeaconV == ItemID){
CharacterInteractor.BeaconV = 0;
CollectedItems = CollectedItems+1;
}
}
public void  OnGUI (){
if (QestIsActive == true){
UnityEngine.GUI.DrawTexture(PortraitR,ItemPortrait);
UnityEngine.GUI.Label(CounterR,CollectedItems+"/"+NowManyItemsToCollect,UMStats.IMG);
}
}
public void  InitQ (){
QestIsActive = true;
ItemsAtBeginning = UMItems.CheckItem(20);
}
public static bool QuestCheck () {
return QuestComplited;
}
}
