/*
 * Picks the text for the current language at start. ShowMessBox then shows it in a plain box, or
 * in an option box that also marks LevelToLoad for loading.
 */
using UnityEngine;

public class MessBox : MonoBehaviour {

	public string CommentLang0 = "";
	public string CommentLang1 = "";
	private string MString = "";
	
	public bool TwoOptions = false;
	
	public string LevelToLoad = "";
	
	void Start()
	{
		if (UMStats.Lang == 0)
		MString = CommentLang0;
		
		if (UMStats.Lang == 1)
		MString = CommentLang1;
	}
	
	void ShowMessBox()
	{
		if(TwoOptions == false)
		UMMessageLine.ShowMsgBox(MString);
		else
		{
		UMMessageLine.ShowOptBox(MString);
			if(LevelToLoad != null)
			{
			UMMessageLine.LevelLoad = true;
			UMMessageLine.LevelLoadName = LevelToLoad;
			}
		}
	}
}
