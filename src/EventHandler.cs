/*
 * Runs the wave flow between the menu scene "Men" and the three game scenes. Update turns a menu
 * choice in Stat.MenState (31–45) into a scene load and a level/wave pair in LevelAndWave. The new
 * scene's Start reads that pair to keep one level object, set per-type enemy counts, show a
 * message and sum TotalTargets. In game scenes, Update also watches TotalTargets and MenState to
 * reward a finished wave, return to the menu or pause, while OnGUI draws a row of enemy icons
 * chosen by PicCheck.
 */
using System;
using UnityEngine;

[System.Serializable]
public class EventHandler : MonoBehaviour
{
	[System.NonSerialized]
    public static int EnimiesTypes = 5;
	[System.NonSerialized]
	public static Vector2 LevelAndWave;
	[System.NonSerialized]
	public static int[] LevelTargets = new int[EnimiesTypes];
	//LevelObjects. Pushing Buttons
	[System.NonSerialized]
	public static GameObject[] LevelObjects = new GameObject[20];
	//MenObjects. Pushing Buttons
	[System.NonSerialized]
	public static GameObject[] MenObjects = new GameObject[30];
	//Manu
	[System.NonSerialized]
	public static int PressDelay;
	//Targets
	[System.NonSerialized]
	public static int[] CheckTargets = new int[EnimiesTypes];
	[System.NonSerialized]
	public static int[] CheckTargetsA = new int[EnimiesTypes];
	/// <summary>
	/// This counter is shared: Start uses it to sum and lay out, OnGUI uses it as the slot index,
	/// and PicCheck reads it to know which HipToDraw slot to fill.
	/// </summary>
	int CountEn;
	/// <summary>
	/// Holds the enemies left in the wave; Start sets it to the wave's sum, and reaching 0 in a
	/// game scene ends the wave.
	/// </summary>
	[System.NonSerialized]
	public static int TotalTargets;
	/// <summary>
	/// Gives the left edge of the next icon as a fraction of screen width.
	/// </summary>
	float wmod = 0.05f;
	//textures
	public Texture2D[] HipsterType = new Texture2D[EnimiesTypes];
	//Regions
	Rect[] TargetsR = new Rect [20];
	/// <summary>
	/// Holds the texture PicCheck picked for each of the 20 icon slots.
	/// </summary>
	Texture2D[] HipToDraw = new Texture2D[20];
	
	public virtual void Start ()
	{
		// TotalTargets is static and survives scene loads, so it is cleared before the sum below.
		TotalTargets=0;
		if (Application.loadedLevelName == "Men") 
		{
			// Item[9] gates the wave buttons in order: the k-th button here (Wave_1_2 is the 1st)
			// stays active only when Item[9] ≥ k. For example, Item[9]=3 leaves Wave_1_2 to
			// Wave_1_4 visible and hides Wave_1_5 onward.
			MenObjects[0] = GameObject.Find("UniButton_(Wave_1_2)");
			if (CoinsHandler.Item[9]<1) MenObjects[0].SetActive(false);
			MenObjects[1] = GameObject.Find("UniButton_(Wave_1_3)");
			if (CoinsHandler.Item[9]<2) MenObjects[1].SetActive(false);
			MenObjects[2] = GameObject.Find("UniButton_(Wave_1_4)");
			if (CoinsHandler.Item[9]<3) MenObjects[2].SetActive(false);
			MenObjects[3] = GameObject.Find("UniButton_(Wave_1_5)");
			if (CoinsHandler.Item[9]<4) MenObjects[3].SetActive(false);
			MenObjects[4] = GameObject.Find("UniButton_(Wave_2_1)");
			if (CoinsHandler.Item[9]<5) MenObjects[4].SetActive(false);
			MenObjects[5] = GameObject.Find("UniButton_(Wave_2_2)");
			if (CoinsHandler.Item[9]<6) MenObjects[5].SetActive(false);
			MenObjects[6] = GameObject.Find("UniButton_(Wave_2_3)");
			if (CoinsHandler.Item[9]<7) MenObjects[6].SetActive(false);
			MenObjects[7] = GameObject.Find("UniButton_(Wave_2_4)");
			if (CoinsHandler.Item[9]<8) MenObjects[7].SetActive(false);
			MenObjects[8] = GameObject.Find("UniButton_(Wave_2_5)");
			if (CoinsHandler.Item[9]<9) MenObjects[8].SetActive(false);
			MenObjects[9] = GameObject.Find("UniButton_(Wave_3_1)");
			if (CoinsHandler.Item[9]<10) MenObjects[9].SetActive(false);
			MenObjects[10] = GameObject.Find("UniButton_(Wave_3_2)");
			if (CoinsHandler.Item[9]<11) MenObjects[10].SetActive(false);
			MenObjects[11] = GameObject.Find("UniButton_(Wave_3_3)");
			if (CoinsHandler.Item[9]<12) MenObjects[11].SetActive(false);
			MenObjects[12] = GameObject.Find("UniButton_(Wave_3_4)");
			if (CoinsHandler.Item[9]<13) MenObjects[12].SetActive(false);
			MenObjects[13] = GameObject.Find("UniButton_(Wave_3_5)");
			if (CoinsHandler.Item[9]<14) MenObjects[13].SetActive(false);
			// The level 2 and level 3 choice buttons need Item[9] of at least 5 and 10.
			MenObjects[29] = GameObject.Find("UniButton (2_Level_choise)");
			if (CoinsHandler.Item[9]<5) MenObjects[29].SetActive(false);
			MenObjects[28] = GameObject.Find("UniButton (3_Level_choise)");
			if (CoinsHandler.Item[9]<10) MenObjects[28].SetActive(false);	
		}
		//Level1
		if (Application.loadedLevelName == "Game") 
		{
			// Each wave block below sets LevelTargets and shows its message when LevelAndWave
			// matches; otherwise it deactivates that wave's object, so only the current wave's
			// object stays active.
			LevelObjects[0] = GameObject.Find("Level_1_1");	
			LevelObjects[1] = GameObject.Find("Level_1_2");
			LevelObjects[2] = GameObject.Find("Level_1_3");
			LevelObjects[3] = GameObject.Find("Level_1_4");
			LevelObjects[4] = GameObject.Find("Level_1_5");
			
			if (LevelAndWave.x==1 && LevelAndWave.y==1) 
			{LevelTargets[0]=3;
			// Stat.Lang 0 shows the English text and 1 the Russian; any other value shows nothing.
			if (Stat.Lang==0) UMMessageLine.ShowMsg("They coming to take our park!");
			if (Stat.Lang==1) UMMessageLine.ShowMsg("Они идут что бы забрать наш парк!");}
			else LevelObjects[0].SetActive(false);
			if (LevelAndWave.x==1 && LevelAndWave.y==2) 
			{LevelTargets[0]=3;
			LevelTargets[1]=2;
			if (Stat.Lang==0) UMMessageLine.ShowMsg("More of them are coming!");
			if (Stat.Lang==1) UMMessageLine.ShowMsg("Их становится все больше!");}
			else LevelObjects[1].SetActive(false);
			
			if (LevelAndWave.x==1 && LevelAndWave.y==3) 
			{LevelTargets[0]=2;
			LevelTargets[1]=3;
			LevelTargets[2]=2;
			if (Stat.Lang==0) UMMessageLine.ShowMsg("They became faster and bigger!");
			if (Stat.Lang==1) UMMessageLine.ShowMsg("Они стали больше и быстрее!");}
			else LevelObjects[2].SetActive(false);
			
			if (LevelAndWave.x==1 && LevelAndWave.y==4) 
			{LevelTargets[0]=1;
			LevelTargets[1]=1;
			LevelTargets[2]=3;
			if (Stat.Lang==0) UMMessageLine.ShowMsg("Protect our strategic bread!");
			if (Stat.Lang==1) UMMessageLine.ShowMsg("Защити наш стратегический хлеб!");}
			else LevelObjects[3].SetActive(false);
			
			if (LevelAndWave.x==1 && LevelAndWave.y==5) 
			{LevelTargets[0]=3;
			LevelTargets[1]=3;
			LevelTargets[2]=3;
			if (Stat.Lang==0) UMMessageLine.ShowMsg("The last days are coming! We will stand our land!");
			if (Stat.Lang==1) UMMessageLine.ShowMsg("Последние дни грядут! Мы отстоим нашу землю");}
			else LevelObjects[4].SetActive(false);
		}
		if (Application.loadedLevelName == "Game_1") 
		{
			LevelObjects[5] = GameObject.Find("Level_2_1");	
			LevelObjects[6] = GameObject.Find("Level_2_2");
			LevelObjects[7] = GameObject.Find("Level_2_3");
			LevelObjects[8] = GameObject.Find("Level_2_4");
			LevelObjects[9] = GameObject.Find("Level_2_5");
			
			if (LevelAndWave.x==2 && LevelAndWave.y==1) 
			{LevelTargets[0]=2;
			LevelTargets[1]=2;
			LevelTargets[2]=2;
			if (Stat.Lang==0) UMMessageLine.ShowMsg("Ducks is asking for help! Let's do the job!");
			if (Stat.Lang==1) UMMessageLine.ShowMsg("Утки зовут на помощь! Поможем им!");}
			else LevelObjects[5].SetActive(false);
			if (LevelAndWave.x==2 && LevelAndWave.y==2) 
			{LevelTargets[0]=1;
			LevelTargets[1]=3;
			LevelTargets[2]=1;
			if (Stat.Lang==0) UMMessageLine.ShowMsg("Look! They want to stole bread from ducks!");
			if (Stat.Lang==1) UMMessageLine.ShowMsg("Смотри! Они хотят украсть хлеб у уток!");}
			else LevelObjects[6].SetActive(false);
			
			if (LevelAndWave.x==2 && LevelAndWave.y==3) 
			{LevelTargets[0]=3;
			LevelTargets[1]=4;
			LevelTargets[2]=3;
			if (Stat.Lang==0) UMMessageLine.ShowMsg("Why all these people going to the pond?");
			if (Stat.Lang==1) UMMessageLine.ShowMsg("Почему все эти люди идут к пруду?");}
			else LevelObjects[7].SetActive(false);
			
			if (LevelAndWave.x==2 && LevelAndWave.y==4) 
			{LevelTargets[0]=0;
			LevelTargets[1]=0;
			LevelTargets[2]=0;
			// Index 4, the fifth type, is set here and reset to 0 by the waves after it; index 3
			// is not assigned anywhere in Start.
			LevelTargets[4]=5;
			if (Stat.Lang==0) UMMessageLine.ShowMsg("Ducks and monsters are allies! Monsters are paying tribute to the ducks. Attack them!");
			if (Stat.Lang==1) UMMessageLine.ShowMsg("Утки с ними заодно! Люди несут им дань хлебом! Покажи им!");}
			else LevelObjects[8].SetActive(false);
			
			if (LevelAndWave.x==2 && LevelAndWave.y==5) 
			{LevelTargets[0]=3;
			LevelTargets[1]=3;
			LevelTargets[2]=4;
			LevelTargets[4]=0;
			if (Stat.Lang==0) UMMessageLine.ShowMsg("Excellent! A little more and park is ours!");
			if (Stat.Lang==1) UMMessageLine.ShowMsg("Отлично! Еще немного и парк наш!");}
			else LevelObjects[9].SetActive(false);
		}
		
		if (Application.loadedLevelName == "Game_2") 
		{
			LevelObjects[10] = GameObject.Find("Level_3_1");	
			LevelObjects[11] = GameObject.Find("Level_3_2");
			LevelObjects[12] = GameObject.Find("Level_3_3");
			LevelObjects[13] = GameObject.Find("Level_3_4");
			LevelObjects[14] = GameObject.Find("Level_3_5");
			
			if (LevelAndWave.x==3 && LevelAndWave.y==1) 
			{LevelTargets[0]=3;
			LevelTargets[1]=3;
			LevelTargets[2]=0;
			LevelTargets[4]=0;
			if (Stat.Lang==0) UMMessageLine.ShowMsg("Now we are on their territory!");
			if (Stat.Lang==1) UMMessageLine.ShowMsg("Теперь мы на их территории!");}
			else LevelObjects[10].SetActive(false);
			
			if (LevelAndWave.x==3 && LevelAndWave.y==2) 
			{LevelTargets[0]=0;
			LevelTargets[1]=0;
			LevelTargets[2]=0;
			LevelTargets[4]=5;
			if (Stat.Lang==0) UMMessageLine.ShowMsg("We must attack that metal monsters!");
			if (Stat.Lang==1) UMMessageLine.ShowMsg("Мы должны атаковать железных монстров!");}
			else LevelObjects[11].SetActive(false);
			
			if (LevelAndWave.x==3 && LevelAndWave.y==3) 
			{LevelTargets[0]=0;
			LevelTargets[1]=0;
			LevelTargets[2]=7;
			LevelTargets[4]=0;
			if (Stat.Lang==0) UMMessageLine.ShowMsg("What is going on?");
			if (Stat.Lang==1) UMMessageLine.ShowMsg("Что происходит?");}
			else LevelObjects[12].SetActive(false);
			
			if (LevelAndWave.x==3 && LevelAndWave.y==4) 
			{LevelTargets[0]=3;
			LevelTargets[1]=2;
			LevelTargets[2]=3;
			LevelTargets[4]=0;
			if (Stat.Lang==0) UMMessageLine.ShowMsg("The gods gave us bread! And people are trying to stole it again!");
			if (Stat.Lang==1) UMMessageLine.ShowMsg("Боги дали нам хлеб! А люди снова пытаются отобрать!");}
			else LevelObjects[13].SetActive(false);
			
			if (LevelAndWave.x==3 && LevelAndWave.y==5) 
			{LevelTargets[0]=4;
			LevelTargets[1]=4;
			LevelTargets[2]=4;
			LevelTargets[4]=0;
			if (Stat.Lang==0) UMMessageLine.ShowMsg("Now we'll show them who we are!");
			if (Stat.Lang==1) UMMessageLine.ShowMsg("Теперь мы покажем им кто мы есть!");}
			else LevelObjects[14].SetActive(false);
		}
		//Common logic
			CountEn = EnimiesTypes-1;
			// This makes CheckTargets the same array as LevelTargets, not a copy, so decrements in
			// PicCheck change LevelTargets too.
			CheckTargets = LevelTargets;
			wmod =0.05f;
			// Sums indices 4 down to 0: for level 1 wave 2 with counts {3,2,0,0,0}, TotalTargets
			// becomes 5.
			for (;CountEn!=-1;CountEn--) TotalTargets += LevelTargets[CountEn];
			Debug.Log("Enemies on level: "+TotalTargets);
			CountEn =0;

			// Slot i is a square 0.09 screen widths wide at 0.8 of the height, starting at
			// 0.05+0.07·i widths. On a 1000 px screen, slot 0 starts at 50 px and slot 1 at 120
			// px, so neighbours overlap by 20 px, and slots from 14 on start past the right edge.
			for (;CountEn!=20;CountEn++,wmod+=0.07f) TargetsR[CountEn] = new Rect (Screen.width*wmod, Screen.height*0.8f, Screen.width*0.09f, Screen.width*0.09f);	
   			BasicResMod.MaxMonsters=TotalTargets;
	}

	public virtual void Update(){
	// PressDelay counts down once per frame; while it is above 0, the Escape checks below are
	// skipped.
	if (PressDelay>0) PressDelay--;
	//Lvl 1
		if (Stat.MenState == 31) 
		{
			// States 31 to 45 each pick one wave: state = 31 + (level−1)·5 + (wave−1), so 38 loads
			// "Game_1" with level 2, wave 3. MenState is reset to 0 so the choice is handled once.
			Application.LoadLevel("Game");
			Stat.MenState=0;
			LevelAndWave.x=1; //Level number
			LevelAndWave.y=1; //Wave Number
		}
		if (Stat.MenState == 32) 
		{
			Application.LoadLevel("Game");
			Stat.MenState=0;
			LevelAndWave.x=1; //Level number
			LevelAndWave.y=2; //Wave Number
		}
		if (Stat.MenState == 33) 
		{
			Application.LoadLevel("Game");
			Stat.MenState=0;
			LevelAndWave.x=1; //Level number
			LevelAndWave.y=3; //Wave Number
		}
		if (Stat.MenState == 34) 
		{
			Application.LoadLevel("Game");
			Stat.MenState=0;
			LevelAndWave.x=1; //Level number
			LevelAndWave.y=4; //Wave Number
		}
		if (Stat.MenState == 35) 
		{
			Application.LoadLevel("Game");
			Stat.MenState=0;
			LevelAndWave.x=1; //Level number
			LevelAndWave.y=5; //Wave Number
		}
	//Lvl2
		if (Stat.MenState == 36) 
		{
			Application.LoadLevel("Game_1");
			Stat.MenState=0;
			LevelAndWave.x=2; //Level number
			LevelAndWave.y=1; //Wave Number
		}
		if (Stat.MenState == 37) 
		{
			Application.LoadLevel("Game_1");
			Stat.MenState=0;
			LevelAndWave.x=2; //Level number
			LevelAndWave.y=2; //Wave Number
		}
		if (Stat.MenState == 38) 
		{
			Application.LoadLevel("Game_1");
			Stat.MenState=0;
			LevelAndWave.x=2; //Level number
			LevelAndWave.y=3; //Wave Number
		}
		if (Stat.MenState == 39) 
		{
			Application.LoadLevel("Game_1");
			Stat.MenState=0;
			LevelAndWave.x=2; //Level number
			LevelAndWave.y=4; //Wave Number
		}
		if (Stat.MenState == 40) 
		{
			Application.LoadLevel("Game_1");
			Stat.MenState=0;
			LevelAndWave.x=2; //Level number
			LevelAndWave.y=5; //Wave Number
		}
	//Lvl3
		if (Stat.MenState == 41) 
		{
			Application.LoadLevel("Game_2");
			Stat.MenState=0;
			LevelAndWave.x=3; //Level number
			LevelAndWave.y=1; //Wave Number
		}
		if (Stat.MenState == 42) 
		{
			Application.LoadLevel("Game_2");
			Stat.MenState=0;
			LevelAndWave.x=3; //Level number
			LevelAndWave.y=2; //Wave Number
		}
		if (Stat.MenState == 43) 
		{
			Application.LoadLevel("Game_2");
			Stat.MenState=0;
			LevelAndWave.x=3; //Level number
			LevelAndWave.y=3; //Wave Number
		}
		if (Stat.MenState == 44) 
		{
			Application.LoadLevel("Game_2");
			Stat.MenState=0;
			LevelAndWave.x=3; //Level number
			LevelAndWave.y=4; //Wave Number
		}
		if (Stat.MenState == 45) 
		{
			Application.LoadLevel("Game_2");
			Stat.MenState=0;
			LevelAndWave.x=3; //Level number
			LevelAndWave.y=5; //Wave Number
		}
	/*********************************************
	EXIT TO MEN
	
	*********************************************/	
		if (Application.loadedLevelName != "Men")
		{
		// While no targets remain, the state is forced to 100 every frame unless 200 or 201 has
		// been set to finish the wave.
		if (TotalTargets == 0 && Stat.MenState != 200 && Stat.MenState != 201 && Stat.MenState != 200)
		{
			Stat.MenState = 100;
			MTButtons.ShowButtons[0]=0;
		}
		if (Stat.MenState == 200) 
		{
			// Wave ordinals run 1 to 15. BuyItem(9,0) is called only when Item[9] is below the
			// ordinal, so replaying an earlier wave leaves it alone, while EndLevel gets the
			// ordinal every time.
			if (LevelAndWave.x==1 && LevelAndWave.y==1) 
			{if (CoinsHandler.Item[9]<1) CoinsHandler.BuyItem(9,0); CoinsHandler.EndLevel(1);}
			if (LevelAndWave.x==1 && LevelAndWave.y==2) 
			{if (CoinsHandler.Item[9]<2) CoinsHandler.BuyItem(9,0); CoinsHandler.EndLevel(2);}
			if (LevelAndWave.x==1 && LevelAndWave.y==3) 
			{if (CoinsHandler.Item[9]<3) CoinsHandler.BuyItem(9,0); CoinsHandler.EndLevel(3);}
			if (LevelAndWave.x==1 && LevelAndWave.y==4) 
			{if (CoinsHandler.Item[9]<4) CoinsHandler.BuyItem(9,0); CoinsHandler.EndLevel(4);}
			if (LevelAndWave.x==1 && LevelAndWave.y==5) 
			{if (CoinsHandler.Item[9]<5) CoinsHandler.BuyItem(9,0); CoinsHandler.EndLevel(5);}
			
			if (LevelAndWave.x==2 && LevelAndWave.y==1) 
			{ if (CoinsHandler.Item[9]<6) CoinsHandler.BuyItem(9,0); CoinsHandler.EndLevel(6);}
			if (LevelAndWave.x==2 && LevelAndWave.y==2) 
			{ if (CoinsHandler.Item[9]<7) CoinsHandler.BuyItem(9,0); CoinsHandler.EndLevel(7);}
			if (LevelAndWave.x==2 && LevelAndWave.y==3) 
			{if (CoinsHandler.Item[9]<8) CoinsHandler.BuyItem(9,0);	CoinsHandler.EndLevel(8);}
			if (LevelAndWave.x==2 && LevelAndWave.y==4) 
			{if (CoinsHandler.Item[9]<9) CoinsHandler.BuyItem(9,0); CoinsHandler.EndLevel(9);}
			if (LevelAndWave.x==2 && LevelAndWave.y==5) 
			{if (CoinsHandler.Item[9]<10) CoinsHandler.BuyItem(9,0); CoinsHandler.EndLevel(10);}
			
			if (LevelAndWave.x==3 && LevelAndWave.y==1) 
			{ if (CoinsHandler.Item[9]<11) CoinsHandler.BuyItem(9,0); CoinsHandler.EndLevel(11);}
			if (LevelAndWave.x==3 && LevelAndWave.y==2) 
			{ if (CoinsHandler.Item[9]<12) CoinsHandler.BuyItem(9,0); CoinsHandler.EndLevel(12);}
			if (LevelAndWave.x==3 && LevelAndWave.y==3) 
			{if (CoinsHandler.Item[9]<13) CoinsHandler.BuyItem(9,0);	CoinsHandler.EndLevel(13);}
			if (LevelAndWave.x==3 && LevelAndWave.y==4) 
			{if (CoinsHandler.Item[9]<14) CoinsHandler.BuyItem(9,0); CoinsHandler.EndLevel(14);}
			if (LevelAndWave.x==3 && LevelAndWave.y==5) 
			{if (CoinsHandler.Item[9]<15) CoinsHandler.BuyItem(9,0); CoinsHandler.EndLevel(15);}
			// The state is cleared so the reward runs only once before the menu loads.
			Stat.MenState = 0;
			Application.LoadLevel("Men");
		}
		// States 201 and 405 return to the menu with no reward.
		if (Stat.MenState == 201 || Stat.MenState == 405) 
		{
			Stat.MenState = 0;
			Application.LoadLevel("Men");
		}
		if (PressDelay == 0)
		{
			// The 50-frame PressDelay set on opening the pause keeps a held Escape from leaving at
			// once; a later press while paused (400) goes to the menu.
			if (Input.GetKey(KeyCode.Escape) && Stat.MenState == 400)
			{
				Stat.MenState = 0;
				Application.LoadLevel("Men");
			}
			// One or the other: leaving sets state 0, which must not open the pause again over the menu.
			else if (Input.GetKey(KeyCode.Escape) && Stat.MenState == 0) //PAUSE MENU
			{
				Stat.MenState = 400;
				PressDelay = 50;
			}
		}
		}
	}
	public virtual void OnGUI()
	{
		if (Application.loadedLevelName != "Men")
		{
			// Because this is the same array, counts used up by an earlier OnGUI pass stay used
			// up, and later passes leave HipToDraw as it was.
			CheckTargets = LevelTargets;
			CountEn =0;
			// Only slots below TotalTargets are drawn, so at most 20 icons appear and fewer as
			// TotalTargets is lowered. For example, counts {2,1,0,0,0} with TotalTargets 3 give
			// type 0, type 0, type 1.
			for (;CountEn!=20; CountEn++) if(TotalTargets > CountEn)
			{
				PicCheck();
				GUI.DrawTexture(TargetsR[CountEn],HipToDraw[CountEn]);

			}
		}
	}
	
	/// <summary>
	/// Fills slot CountEn with the texture of the first type, in order 0 to 4, whose count is above
	/// 0, and uses one of that count; with all counts at 0 the slot keeps its earlier texture.
	/// </summary>
	public virtual void PicCheck()
	{
		if (CheckTargets[0] > 0) {HipToDraw[CountEn] = HipsterType[0]; CheckTargets[0] = CheckTargets[0]-1;} //Hipster 1st
		else if (CheckTargets[1] > 0) {HipToDraw[CountEn] = HipsterType[1]; CheckTargets[1] = CheckTargets[1]-1;} //Hipster 2st
		else if (CheckTargets[2] > 0) {HipToDraw[CountEn] = HipsterType[2]; CheckTargets[2] = CheckTargets[2]-1;} //Hipster 3st
		else if (CheckTargets[3] > 0) {HipToDraw[CountEn] = HipsterType[3]; CheckTargets[3] = CheckTargets[3]-1;} //Hipster 4st
		else if (CheckTargets[4] > 0) {HipToDraw[CountEn] = HipsterType[4]; CheckTargets[4] = CheckTargets[4]-1;} //Hipster 5st
	}
}
