/*
 * Tracks how many monsters with a given name report as killed and completes a quest when the count
 * reaches the target. Update calls CheckMonsters about every 2.5 seconds, and OnGUI draws the
 * portrait and counter while QestIsActive is set. With MonsterCountWithoutQuest the quest starts
 * out completed, and the counter is still refreshed and shown, but without a target.
 */
using System;
using UnityEngine;


public class QuestKillMonsters : MonoBehaviour {
public bool MonsterCountWithoutQuest;
public string MonsterName = String.Empty;
private UnityEngine.GameObject[] Monsters;
public UnityEngine.Texture2D MonsterPortrait;
private UnityEngine.Rect MonsterPortraitR;
private UnityEngine.Rect MonsterCounterR;
public int NowManyMonstersToKill;
public static int KilledMonsters;
public bool ActiveAtStart;
public int QestID;
public int SetQestStateIfComplited;
private float MonsterCheck = 0;
public static bool QestIsActive;
public static bool QuestComplited;
public void  Start (){
if (!MonsterCountWithoutQuest){
QuestComplited = false;
} else {
QuestComplited = true;
}
if (ActiveAtStart == true){
QestIsActive = true;
} else {
QestIsActive = false;
}
MonsterPortraitR = new UnityEngine.Rect(UnityEngine.Screen.width*0.8f,UnityEngine.Screen.height*0.2f,UnityEngine.Screen.width*0.07f,UnityEngine.Screen.width*0.07f);
MonsterCounterR = new UnityEngine.Rect(UnityEngine.Screen.width*0.9f,UnityEngine.Screen.height*0.2f,UnityEngine.Screen.width*0.07f,UnityEngine.Screen.width*0.07f);
}
public void  Update (){
if (!QuestComplited){
if (MonsterCheck > 0){
// Starting from 2 and falling by 0.8 per second, the wait between checks is 2 / 0.8 = 2.5 seconds.
MonsterCheck = MonsterCheck-0.8f*UnityEngine.Time.deltaTime;
} else {
CheckMonsters();
MonsterCheck = 2;
}
// Completes once KilledMonsters reaches the target, even if it jumps past it between checks.
if (KilledMonsters >= NowManyMonstersToKill){
QuestComplited = true;
UnityEngine.Debug.Log("Quest: Quest complited.");
UMQuests.SetQuest(QestID,SetQestStateIfComplited);
}
} else {
if (MonsterCountWithoutQuest == true){
if (MonsterCheck > 0){
MonsterCheck = MonsterCheck-0.8f*UnityEngine.Time.deltaTime;
} else {
CheckMonsters();
MonsterCheck = 2;
}
}
}
}
/// <summary>
/// Tallies kills through Connector.MonsterKilled: it zeroes the counter, sends "MonsterCheck" to
/// each matching monster, then reads whatever the receivers added. SendMessage runs the receivers
/// immediately, so the read sees all of them. KilledMonsters is replaced each time, not added to.
/// </summary>
public void  CheckMonsters (){
Monsters = UnityEngine.GameObject.FindGameObjectsWithTag("Monster");
if (Monsters == null){
UnityEngine.Debug.Log("Quest: There is no creachers tagged as Monster.");
} else {
Connector.MonsterKilled = 0;
for (int i = 0; i < Monsters.Length; i ++) { 
// A spawned copy of a prefab carries the "(Clone)" suffix, so both placed and spawned monsters
// match.
if (Monsters[i].name == MonsterName || Monsters[i].name == MonsterName+"(Clone)"){
Monsters[i].SendMessage("MonsterCheck");
}
}
KilledMonsters = Connector.MonsterKilled;
Connector.MonsterKilled = 0;
}
}
public void  OnGUI (){
if (QestIsActive == true){
UnityEngine.GUI.DrawTexture(MonsterPortraitR,MonsterPortrait);
if (!MonsterCountWithoutQuest){
UnityEngine.GUI.Label(MonsterCounterR,KilledMonsters+"/"+NowManyMonstersToKill,UMStats.IMG);
} else {
UnityEngine.GUI.Label(MonsterCounterR,KilledMonsters+" ",UMStats.IMG);
}
}
}
/// <summary>
/// Hides the portrait and counter once this component is disabled.
/// </summary>
public void  OnDisable (){
QestIsActive = false;
}
public static bool QuestCheck () {
return QuestComplited;
}
}
