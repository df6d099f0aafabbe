/*
 * Draws a full-screen overlay whose opacity is alpha, starting fully opaque with the game paused.
 * About 2.2 seconds of real time after Start, Update sets the target to 0, unpauses the game and
 * eases alpha toward it. A later FadeInOut with a higher target fades the overlay back in. When
 * alpha reaches that target, Update sets CutSc and LevelEnd, and OnGUI then shows a continue
 * button that loads LevelToLoadAfterFadeout. Other scripts change the on-screen texts through the
 * static strings, which Update copies into the drawn fields.
 */
using UnityEngine;

public class FadeIn : MonoBehaviour
{
	public string LevelToLoadAfterFadeout="";
	
	public Texture2D background;
	private Rect	AllScreen;
	
	public string LeftBottomCornerText="";
	private Rect LeftBottomCornerTextR;
	[System.NonSerialized]
	public static string LBCT = "";
	
	
	public string CentralText="";
	private Rect CentralTextR;
	[System.NonSerialized]
	public static string CTex = "";
	
	
	
	public string UpperHead="";
	private Rect UpperHeadR;
	[System.NonSerialized]
	public static string UHea = "";
	
	
	
	public string DownButton="";
	private Rect DownButtonR;
	[System.NonSerialized]
	public static string DoBu = "";
	

	[System.NonSerialized]
	public static float alpha=1.0f;

	[System.NonSerialized]
	public static float TimerUp;
	
	[System.NonSerialized]
	public static bool LevelBegin;
	
	[System.NonSerialized]
	public static bool LevelEnd;
	
	[System.NonSerialized]
	public static float Target;
  
 void Awake()
 {
 	// alpha is static, so it is reset here to keep a new scene from starting with the last scene's
 	// value.
 	alpha=1.0f;
 }

 void Start () 
 {
  // While paused, InGameMen sets timeScale to 0, which is why Update counts with
  // unscaledDeltaTime.
  UMStats.Paused = true;
  UMStats.Paused = true;
  
  LevelBegin = false;
  LevelEnd = false;
  TimerUp = 0;
  Target = 0;
  
  DownButton = "";
  UpperHead="";
  UHea="";
  
 //allscreen 
 AllScreen = new Rect(0,0,Screen.width, Screen.height);
 
 //reg central
 CentralTextR = new Rect(Screen.width*0.3f, Screen.height*0.4f, Screen.width*0.6f, Screen.height*0.2f);
 
 //reg left corner screen
 LeftBottomCornerTextR = new Rect(Screen.width*0.01f, Screen.height*0.9f, Screen.width*0.5f, Screen.height*0.1f); 
 
 //upper header
 UpperHeadR = new Rect(Screen.width*0.2f, Screen.height*0.1f, Screen.width*0.6f, Screen.height*0.1f); 
 
 //downer
 DownButtonR = new Rect(Screen.width*0.2f, Screen.height*0.8f, Screen.width*0.6f, Screen.height*0.1f); 
 }
 
 void Update()
 {
 
 	// TimerUp grows by 0.9 per real second, so it passes 2 after about 2.22 seconds.
 	if (LevelBegin == false)
	TimerUp += 0.9f*Time.unscaledDeltaTime;
	
 	// A null static keeps the inspector value; a non-null one replaces it every frame.
 	if (LBCT != null)
 	{
 	if (LeftBottomCornerText != LBCT)
		LeftBottomCornerText = LBCT;
 	}
 	
 	if (CTex != null)
 	{
 	if (CentralText != CTex)
		CentralText = CTex;
 	}
 	
  	if (UHea != null)
 	{
 	if (UpperHead != UHea)
		UpperHead = UHea;
 	}
 	
  	if (DoBu != null)
 	{
 	if (DownButton != DoBu)
		DownButton = DoBu;
 	}
	
 if (TimerUp > 2 && LevelBegin == false)
 {
 	FadeInOut(0);
	LevelBegin = true;
	UMStats.Paused = false;
	UMStats.CustomPause = false;
 }
 
 	if (LevelBegin == true)
	{
	// Lerp only closes a fraction of the gap each frame, so alpha snaps to the target once it is
	// within 0.1. Going from 1 to 0, alpha falls roughly as e^(-0.4t) and reaches 0.1 after about
	// 5.8 seconds.
	if (Target < alpha)
	{
		if (alpha <= Target + 0.1f)
	alpha = Target;
	else
	alpha = Mathf.Lerp(alpha, Target, 0.4f * Time.deltaTime);			
	}
	
	if (Target > alpha)
	{
	
		// CutSc blocks interaction and the Escape menu once the screen is covered.
		if (alpha >= Target - 0.1f)
	{
	alpha = Target;
	UMStats.CutSc = true;
	LevelEnd = true;
	}
	else
	alpha = Mathf.Lerp(alpha, Target, 0.7f * Time.deltaTime);
	}
	}
}

 void OnGUI()
 {
 
		GUI.depth = -1000;
 	
		// The alpha applies to everything drawn below, including the labels and the button.
		GUI.color = new Color(GUI.color.r,GUI.color.g,GUI.color.b, alpha);
  
 		GUI.DrawTexture (AllScreen, background);
 		GUI.Label(LeftBottomCornerTextR, LeftBottomCornerText, UMStats.SWLO);
 		GUI.Label(CentralTextR, CentralText, UMStats.SWLO);
 		GUI.Label(UpperHeadR, UpperHead, UMStats.IMG);
 		
 		
 		if (LevelEnd == true)
 		{
 		DownButton = UMLang.Continue;
 			if (GUI.Button(DownButtonR, DownButton, UMStats.AMG))
  			Application.LoadLevel(LevelToLoadAfterFadeout); 		
 		}
  
 }
   
   /// <summary>
   /// This only sets the target; Update moves alpha, and only after LevelBegin.
   /// </summary>
   public static void FadeInOut(float TargetF) 
   {
 	Target = TargetF; 
   }
}
