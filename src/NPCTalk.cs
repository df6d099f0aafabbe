/*
 * Lets an NPC start a conversation by writing its configured state into
 * ConversationController.ConversationState, and optionally passes its position to
 * SignsController.ShowSign.
 */
using UnityEngine;
using System;

[Serializable]
public class NPCTalk : MonoBehaviour
{
    public int ConversationStateIfTalk;
    
    public static int ConSt;

    private Transform ThisTransform;

    public bool UseTalkSign = true;
    // Use this for initialization
    public virtual void Start ()
    {
        // Forces the NPC tag, which NPCHandler's tag checks look for.
        if (tag != "NPC")
            tag = "NPC";
        
        ThisTransform = transform;
        
        
    }
    
    
    
    public virtual void TalkTo ()
    {
        ConSt = ConversationStateIfTalk;
        
        ConversationController.ConversationState = ConSt;
        
        Debug.Log ("Call talk:" + ConversationController.ConversationState);
    }
    
    public virtual void ShowSign ()
    {
		  if(UseTalkSign == true)
        SignsController.ShowSign (ThisTransform.position);
    }

}
