/*
 * Holds the global conversation state and, whenever it is non-zero, draws the dialogue panel: a
 * frame, an optional portrait, text and two answer buttons. Clicking a button sets the state to
 * ResB1 or ResB2. Other scripts fill the static text, portrait and button fields. Update raises
 * UMStats.CustomPause for every non-zero state except ActionConvState.
 */
using UnityEngine;
using System;

[Serializable]
public class ConversationController : MonoBehaviour {

	public static int ConversationState;
	public static int ActionConvState;
	
	private Texture2D Ramk;
	public static Texture2D Portrait;
	
	public static string TextM = string.Empty;
	
	private Rect FontRect;
	private Rect PortraitR;
	
	private Rect TextR;
	
	private Rect Button1R;
	public static string Button1Name = string.Empty;
	public static int ResB1;

	
	private Rect Button2R;	
	public static string Button2Name = string.Empty;
	public static int ResB2;
	
	private GUIStyle LocalSmallText;
	
	// Use this for initialization
	public virtual void Start () {
	

	
Ramk = UMStats.RTe;
	
ActionConvState = 0;

LocalSmallText = UMStats.SWLO;
// GUIStyle is a reference type, so this alignment change also applies to the style held by
// UMStats.SWLO.
LocalSmallText.alignment = TextAnchor.MiddleLeft;

FontRect = new Rect(Screen.width * 0, Screen.height * 0.7f, Screen.width * 1, Screen.height * 0.3f);
	
// The portrait is anchored to the right edge; on 1920x1080 it is 324 by 648 at x 1596, y 432.
PortraitR = new Rect(Screen.width - Screen.height *0.3f, Screen.height * 0.4f, Screen.height * 0.3f, Screen.height * 0.6f);
	
TextR = new Rect(Screen.width * 0.05f, Screen.height * 0.7f, Screen.width * 0.7f, Screen.height * 0.1f);
	
Button1R = new Rect(Screen.width * 0.05f, Screen.height * 0.79f, Screen.width * 0.6f, Screen.height * 0.1f);
Button2R = new Rect(Screen.width * 0.05f, Screen.height * 0.86f, Screen.width * 0.6f, Screen.height * 0.1f);
}
	
	// Menu controller
	public static bool UncheckPause;
	
	// Update is called once per frame
	public virtual void Update () {
	
	
	 if(ConversationState != 0 && ConversationState != ActionConvState){
	  UMStats.CustomPause = true;
      UncheckPause = true;
		}
  else if (UncheckPause == true){
	  UMStats.CustomPause = false;
      UncheckPause = false;
		}
		
	
	}
	
	public virtual void OnGUI () {
	if(ConversationState != 0){
	GUI.DrawTexture(FontRect, Ramk);
	
	if(Portrait != null)
	GUI.DrawTexture(PortraitR, Portrait);
	
	GUI.Label(TextR, TextM, LocalSmallText);
	
	if(Button1Name != null)
	if(GUI.Button(Button1R, Button1Name, LocalSmallText))
	ConversationState = ResB1;
	
	if(Button1Name != null)
	if(GUI.Button(Button2R, Button2Name, LocalSmallText))
	ConversationState = ResB2;
	
	}
	
}
	
	
}
