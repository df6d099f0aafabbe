/*
 * Shows the object's first child once a quest reaches a given state. Without AndAfter the child
 * turns on at that exact state and is never turned off here; with AndAfter it is shown for that
 * state or higher and hidden otherwise.
 */
using UnityEngine;


public class QuestDependedObject : MonoBehaviour {
public int IdOfQuest;
public int QuestState;
public bool AndAfter;
private UnityEngine.GameObject ThisObj;
private UnityEngine.GameObject ThisObjCh;
private UnityEngine.Transform ThisObjT;
public void  Start (){
ThisObj = this.gameObject;
ThisObjT = ThisObj.transform.GetChild(0).transform;
ThisObjCh = ThisObjT.gameObject;
ThisObjCh.SetActive(false);
}
public void  Update (){
if (!AndAfter){
if (UMQuests.CheckQuest(IdOfQuest) == QuestState){
ThisObjCh.SetActive(true);
}
} else {
if (UMQuests.CheckQuest(IdOfQuest) == QuestState || UMQuests.CheckQuest(IdOfQuest) > QuestState){
ThisObjCh.SetActive(true);
} else {
ThisObjCh.SetActive(false);
}
}
}
}
