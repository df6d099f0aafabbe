/*
 * Draws a portrait button that opens a full-screen character panel and pauses the game through
 * UMStats.CustomPause; Escape closes the panel. The button appears only outside conversations and
 * pause and while the panel is closed. It responds only after PressDelay reaches 0 and while the
 * death menu is hidden. ShowSk is static, so other code can open the panel too.
 */
using System;
using UnityEngine;


public class Skills : MonoBehaviour {
public static int PressDelay = 10;
public static UnityEngine.GUIStyle LocalMen;
private UnityEngine.Rect SkMenR;
private UnityEngine.Rect SkButtonR;
private UnityEngine.Texture2D CharacterButton;
public UnityEngine.Texture2D CharacterPortrait;
private UnityEngine.Texture2D Ramka;
private UnityEngine.Rect RamkaR;
public static UnityEngine.GUIStyle EmptyGUI;
public static bool Shown;
public void  Start (){
// Styles and textures are read from UMStats once, so they must be set there before this Start
// runs.
LocalMen = UMStats.LLO;
CharacterButton = UMStats.BPc;
EmptyGUI = UMStats.EGUI;
Ramka = UMStats.RTe;
SkMenR = new UnityEngine.Rect(UnityEngine.Screen.width*0.1f,UnityEngine.Screen.height*0.15f,UnityEngine.Screen.width*0.8f,UnityEngine.Screen.height*0.1f);
// Width and height both use Screen.width, which keeps the button square.
SkButtonR = new UnityEngine.Rect(UnityEngine.Screen.width*0.01f,UnityEngine.Screen.height*0.15f,UnityEngine.Screen.width*0.1f,UnityEngine.Screen.width*0.1f);
RamkaR = new UnityEngine.Rect(UnityEngine.Screen.width*0.02f,UnityEngine.Screen.height*0.1f,UnityEngine.Screen.width*0.98f,UnityEngine.Screen.height*0.9f);
}
public void  Update (){
if (PressDelay > 0){
PressDelay--;
}
if (Shown == true && UnityEngine.Input.GetKeyDown(KeyCode.Escape)){
Shown = false;
UMStats.CustomPause = false;
}
}
public void  OnGUI (){
if (ConversationController.ConversationState == 0 && !UMStats.Paused && !Shown){
UnityEngine.GUI.DrawTexture(SkButtonR,CharacterButton);
UnityEngine.GUI.DrawTexture(SkButtonR,CharacterPortrait);
if (UnityEngine.GUI.Button(SkButtonR,String.Empty,EmptyGUI) && PressDelay == 0 && !InGameMen.DeathMenShow){
ShowSk();
}
}
if (Shown == true){
UnityEngine.GUI.DrawTexture(RamkaR,Ramka);
if (UnityEngine.GUI.Button(SkMenR,UMLang.Stats,LocalMen)){
}
}
}
public static void  ShowSk (  ){
// Opening the panel also ends any conversation by setting its state to 0.
ConversationController.UncheckPause = false;
ConversationController.ConversationState = 0;
Shown = true;
UMStats.CustomPause = true;
}
}
