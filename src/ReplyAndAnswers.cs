/*
 * Each instance holds one dialogue step. On every frame that StartThisReply equals the
 * conversation state, it copies its portrait, text, answer labels and answer targets into
 * ConversationController's static fields.
 */
using UnityEngine;
using System;

[Serializable]
public class ReplyAndAnswers : MonoBehaviour {

public int StartThisReply;

public static int Character;
public Texture2D[] Portrait = new Texture2D[2];

public string ReplyTextLang0 = string.Empty;
public string ReplyTextLang1 = string.Empty;

public string[] ButtonName_1 = new string[2];
public int ReplyIfPressed_1;

public string[] ButtonName_2 = new string[2];
public int ReplyIfPressed_2;

public bool NoPause;

	// Update is called once per frame
	public virtual void Update () {
	
	
	if(StartThisReply == ConversationController.ConversationState){
		// Character and UMStats.Lang index two-element arrays, so each must be 0 or 1.
		ConversationController.Portrait = Portrait[Character];
		
		if(UMStats.Lang == 0)
		    ConversationController.TextM = ReplyTextLang0;
		if(UMStats.Lang == 1)
			ConversationController.TextM = ReplyTextLang1;
			
		ConversationController.ResB1 = ReplyIfPressed_1;
		
		
		// A null label becomes a single space; any other label gets a number prefix such as "1. ".
		if(ButtonName_1[UMStats.Lang] != null)
		ConversationController.Button1Name = "1. " +ButtonName_1[UMStats.Lang];
		else
		ConversationController.Button1Name = " ";
		
		ConversationController.ResB2 = ReplyIfPressed_2;
		
		if(ButtonName_2[UMStats.Lang] != null)
		ConversationController.Button2Name = "2. " +ButtonName_2[UMStats.Lang];
		else
		ConversationController.Button2Name = " ";
		
		// Marking this state as ActionConvState stops ConversationController from raising
		// CustomPause for it.
		if(NoPause == true)
			ConversationController.ActionConvState = StartThisReply;
		}
	
	}
}
