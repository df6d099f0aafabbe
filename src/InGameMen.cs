/*
 * Escape toggles UMStats.Paused, and Update turns the two pause flags into Time.timeScale. When
 * DeathMen is on and player HP drops below 1, a short delay passes and then the death menu
 * replaces the pause menu. The death menu keeps forcing Paused, so Escape cannot leave it.
 */
using UnityEngine;

public class InGameMen : MonoBehaviour
{

public bool InGameSaveOption = false;
public bool DeathMen = true;
private float DeathDelay = 1;
[System.NonSerialized]
public static bool DeathMenShow;

	public GUIStyle MenGUI;
	[System.NonSerialized]
	public static GUIStyle LargeMen;

private int PressDelay;

private Rect RamMenR;
private Rect PauseR;
private Rect ContR;
private Rect SaveGameR;
private Rect ExitR;
				
	void Start()
	{
	// DeathMenShow is static and would otherwise carry over into the next scene.
	DeathMenShow = false;
	DeathDelay = 1;
	MenGUI.fontSize = (int)(Screen.height*0.09f);
	LargeMen = UMStats.LLO;
	
	RamMenR = new Rect(Screen.width*0.33f, Screen.height*0.2f, Screen.width*0.33f, Screen.height*0.6f);
			
	PauseR = new Rect(Screen.width*0.33f, Screen.height*0.09f, Screen.width*0.33f, Screen.height*0.1f);
			
	ContR = new Rect(Screen.width*0.33f, Screen.height*0.21f, Screen.width*0.33f,  Screen.height*0.1f);
			
	SaveGameR = new Rect(Screen.width*0.33f, Screen.height*0.32f, Screen.width*0.33f, Screen.height*0.1f);
			
	ExitR = new Rect(Screen.width*0.33f, Screen.height*0.66f, Screen.width*0.33f,  Screen.height*0.1f);
	}
	
	void Update()
	{
		// The delay counts frames, not time: 50 frames is about 0.83 seconds at 60 fps.
		if(PressDelay != 0)
		PressDelay--;
		
		if(Input.GetKeyDown(KeyCode.Escape) && PressDelay == 0 && UMStats.CutSc == false)
		{
		PressDelay = 50;
			if(UMStats.Paused == true)
			UMStats.Paused = false;
			else
			UMStats.Paused = true;
		}
		
		// timeScale is restored only when it is 0, so a nonzero value set elsewhere is kept.
		if(UMStats.Paused == false && Time.timeScale == 0 && UMStats.CustomPause == false)
		Time.timeScale = 1;
		
		if(UMStats.Paused == true || UMStats.CustomPause == true)
		Time.timeScale = 0;
		
		if (DeathMen == true && UMHar.PlayerHP < 1)
		{
			// At 0.9 per second of scaled time, a delay of 1 runs out after about 1.1 seconds.
			if(DeathDelay > 0)
			DeathDelay = DeathDelay - 0.9f*Time.deltaTime;
			else
			DeathMenShow = true;
		}

	}
	
	void OnGUI()
	{
		if(UMStats.Paused == true && DeathMenShow == false)
		{
			GUI.DrawTexture (RamMenR, UMStats.RTe);

			// This button does nothing and serves as a heading drawn in the large style.
			if(GUI.Button(PauseR, UMLang.Pause, LargeMen))
			{}
	
	
			if(GUI.Button(ContR, UMLang.Continue, MenGUI))
			UMStats.Paused = false;
			
			if(InGameSaveOption == true)
			{
				if (GUI.Button(SaveGameR, UMLang.SaveGame, MenGUI))
				{
				UMSaveLoad.SavePlayer();
				UMStats.Paused = false;
				}
			}
			
			if(GUI.Button(ExitR, UMLang.Exit, MenGUI))
			Application.LoadLevel(UMStats.MMN);
		}
		
		if(DeathMenShow == true)
		{
		// Setting Paused on every GUI pass keeps timeScale at 0 and undoes any Escape toggle.
		UMStats.Paused = true;
			GUI.DrawTexture (RamMenR, UMStats.RTe);

			if(GUI.Button(PauseR, UMLang.Death, LargeMen))
			{}
			
			if(GUI.Button(ExitR, UMLang.Exit, MenGUI))
			Application.LoadLevel(UMStats.MMN);
		}
	}

}
