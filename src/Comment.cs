/*
 * Picks the text for the current UMStats.Lang at start; ShowComment passes it to the message line.
 */
using UnityEngine;

public class Comment : MonoBehaviour {

	public string CommentLang0 = "";
	public string CommentLang1 = "";

	private string MString = "";
	
	void Start()
	{
		if (UMStats.Lang == 0)
		MString = CommentLang0;
		
		if (UMStats.Lang == 1)
		MString = CommentLang1;
	}
	
	void ShowComment()
	{
		UMMessageLine.ShowMsg(MString);
	}
}
