/*
 * Completes a quest the first time the Player-tagged object comes within 5 units of this object.
 * QuestComplited is static and reset in Awake, so once any instance completes, every instance
 * stops checking distance.
 */
using UnityEngine;


public class QuestFindPlace : MonoBehaviour {
public int IDOfQuest;
public int SetQuestValue;
public static bool QuestComplited;
private UnityEngine.GameObject ThisOb;
private UnityEngine.GameObject PlayerOb;
private UnityEngine.Transform ThisObT;
private UnityEngine.Transform PlayerTr;
private float RangeTO;
public void  Awake (){
QuestComplited = false;
}
public void  Start (){
ThisOb = this.gameObject;
ThisObT = ThisOb.transform;
PlayerOb = UnityEngine.GameObject.FindWithTag("Player");
PlayerTr = PlayerOb.transform;
}
public void  Update (){
if (!QuestComplited){
RangeTO = UnityEngine.Vector3.Distance(ThisObT.position,PlayerTr.position);
if (RangeTO < 5){
UMQuests.SetQuest(IDOfQuest,SetQuestValue);
QuestComplited = true;
UnityEngine.Debug.Log("Quest: Quest complited.");
}
}
}
public static bool QuestCheck () {
return QuestComplited;
}
}
