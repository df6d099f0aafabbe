/*
 * Draws the player's HP, mana and experience bars, and lets touches aim the camera at monsters.
 * StatsBars lays out the background rectangles once in Start from the screen size, recomputes fill
 * widths each Update from UMHar's static stats, and draws both in OnGUI; LargeIndicators switches
 * to a bigger layout without text labels. TapToAim raycasts touches inside a middle screen band
 * and, on hitting a Monster or Head collider, turns the main camera toward the hit point, then
 * ignores further taps for about a second.
 */
using UnityEngine;


[System.Serializable]
public class StatsBars : MonoBehaviour {

	public bool UsingMana = true;
	public bool UsingExp;

	
	private Rect FirstBar; 
	private Rect FirstBarLine; 

	private Rect SecondBarLine; 
	private Rect SecondBar; 

	private Rect ThirdBar; 
	private Rect ThirdBarLine; 
	private Rect SkillPointsR;
	
	public bool LargeIndicators;

	public Texture2D BarTexture;
	public Texture2D HPLineTexture;
	public Texture2D MPLineTexture;
	public Texture2D XPLineTexture;
	
	public Texture2D SkillPoints;

	private float ShowHP;
	private float ShowMP;
	private float ShowXP;

	private float OnePercent;

	public void Start() {
		if(LargeIndicators == false) {
		
			// Heights use Screen.width so the bars keep their proportions; these rectangles are
			// not recomputed if the screen size changes after Start.
			FirstBar = new Rect(Screen.width*0.01f, Screen.height*0.01f, Screen.width*0.23f, Screen.width*0.021f);
			SecondBar = new Rect(Screen.width*0.01f, Screen.height*0.05f, Screen.width*0.23f, Screen.width*0.021f);
			ThirdBar = new Rect(Screen.width*0.01f, Screen.height*0.09f, Screen.width*0.23f, Screen.width*0.021f);
			// The skill-point icon is a bar-high square just right of the experience bar.
			SkillPointsR = new Rect(Screen.width*0.01f+Screen.width*0.24f, Screen.height*0.09f, Screen.width*0.021f, Screen.width*0.021f);
			
		} else {
		
			FirstBar = new Rect(Screen.width*0.1f, Screen.height*0.01f, Screen.width*0.46f, Screen.width*0.04f);
			SecondBar = new Rect(Screen.width*0.1f, Screen.height*0.09f, Screen.width*0.46f, Screen.width*0.04f);
			ThirdBar = new Rect(Screen.width*0.1f, Screen.height*0.19f, Screen.width*0.46f, Screen.width*0.04f);
			SkillPointsR = new Rect(Screen.width*0.1f+Screen.width*0.47f, Screen.height*0.19f, Screen.width*0.04f, Screen.width*0.04f);
		}
		
	}



	private float OnePercent_1;
	private float OnePercent_2;

	public void Update () {
	
		if(LargeIndicators == false) {
		
			// Fill width is a fraction of screen width: with PlayerMaxHP 100 and PlayerHP 50,
			// OnePercent is 1 and ShowHP is 50 * 0.002 = 0.1, a tenth of the screen; a full stat
			// gives 0.2 inside the 0.23 bar.
			OnePercent = UMHar.PlayerMaxHP / 100;
			ShowHP = UMHar.PlayerHP / OnePercent * 0.002f;
			OnePercent_1 = UMHar.PlayerMaxMP / 100;
			ShowMP = (UMHar.PlayerMP / OnePercent_1) * 0.002f;
			
			OnePercent_2 = UMHar.ExpToNextLevel / 100;
			ShowXP = (UMHar.CurrentExp / OnePercent_2) * 0.002f;
			
			FirstBarLine =  new Rect(Screen.width*0.025f, Screen.height*0.016f, Screen.width*ShowHP, Screen.width*0.014f );
			SecondBarLine =  new Rect(Screen.width*0.025f, Screen.height*0.055f, Screen.width*ShowMP, Screen.width*0.014f);
			ThirdBarLine =  new Rect(Screen.width*0.025f, Screen.height*0.098f, Screen.width*ShowXP, Screen.width*0.014f );
			
		} else {
		
			OnePercent = UMHar.PlayerMaxHP / 100;
			// The large layout doubles the factor, so a full stat fills 0.4 of the screen width
			// inside the 0.46 bar.
			ShowHP = UMHar.PlayerHP / OnePercent * 0.004f;
			OnePercent_1 = UMHar.PlayerMaxMP / 100;
			ShowMP = UMHar.PlayerMP / OnePercent_1 * 0.004f;
			
			OnePercent_2 = UMHar.ExpToNextLevel / 100;
			ShowXP = UMHar.CurrentExp / OnePercent_2 * 0.004f;
			
			FirstBarLine =  new Rect(Screen.width*0.13f, Screen.height*0.0151f, Screen.width*ShowHP,	Screen.width*0.03f );
			SecondBarLine =  new Rect(Screen.width*0.13f, Screen.height*0.0951f, Screen.width*ShowMP, Screen.width*0.03f);
			ThirdBarLine =  new Rect(Screen.width*0.13f, Screen.height*0.1951f, Screen.width*ShowXP, Screen.width*0.03f );
		}
		
	}

	public void OnGUI () {
		GUI.DrawTexture(FirstBar, BarTexture);
		// The fill line is drawn only for positive values, so an empty stat shows just the
		// background.
		if(UMHar.PlayerHP > 0)
			GUI.DrawTexture(FirstBarLine, HPLineTexture);
		if(LargeIndicators == false)
			GUI.Label (FirstBar, "HP", UMStats.SLO);
			
		if(UsingMana == true) {
			GUI.DrawTexture(SecondBar, BarTexture);
			if(UMHar.PlayerMP > 0)
				GUI.DrawTexture (SecondBarLine, MPLineTexture);
			if(LargeIndicators == false)
				GUI.Label (SecondBar, "Gas", UMStats.SLO);
		}
		
		if(UsingExp == true) {
			// The icon appears while unspent skill points remain.
			if(UMHar.FreeSkillPoints > 0)
				GUI.DrawTexture (SkillPointsR, SkillPoints);
			
			GUI.DrawTexture(ThirdBar, BarTexture);
			if(UMHar.CurrentExp > 0)
				GUI.DrawTexture(ThirdBarLine, XPLineTexture);
			if(LargeIndicators == false)
				GUI.Label (ThirdBar, UMLang.Exp, UMStats.SLO);
		}

	}
	
}



[System.Serializable]
public class TapToAim : MonoBehaviour {

	private Camera MainCam;
	private Rect PointRect;	
	private GameObject PlayerOb;
	private Transform PlayerObT;
	private Transform LookAtT;
	private Vector2 touchPosition;
	private Vector2 touchPositionRev;
	private Ray ray;
	private RaycastHit TapHit;
	private float timer;
	private bool TapRec;

	public void Start() {
		TapRec = false;
		Connector.CamInit();
		MainCam = Connector.MainCamera;
		
		// Band across the whole width from 21% to 66% of screen height, measured from the top as
		// GUI rectangles are.
		PointRect = new Rect(0, Screen.height*0.21f, Screen.width*1, Screen.height*0.45f);
		PlayerOb = MainCam.gameObject;
		PlayerObT = PlayerOb.transform;
	}
	
	public void Update() {
		for(int i = 0; i < Input.touchCount; i ++) {
		
			touchPosition = Input.GetTouch(i).position;
			touchPositionRev = touchPosition;
			// Touch positions count y from the bottom, so y is flipped for the PointRect test,
			// while the ray uses the unflipped position.
			touchPositionRev.y = Screen.height-touchPosition.y ;
			if(PointRect.Contains(touchPositionRev) && TapRec == false) {
				ray = MainCam.ScreenPointToRay(touchPosition);
				
				// The ray reaches up to 1000 units; only colliders tagged Monster or Head turn the
				// camera.
				if(Physics.Raycast(ray, out TapHit, 1000))
				if( TapHit.collider.tag == "Monster" || TapHit.collider.tag == "Head") {
					PlayerObT.LookAt(TapHit.point);
					TapRec = true;
					// TapRec blocks new aiming until the timer, reduced by frame time each Update,
					// runs out after about one second.
					timer = 1;
				}	
	
			}
		}
		
		if(timer > 0) {
			timer -= 1*Time.deltaTime;
		} else {
			if (TapRec == true)
				TapRec = false;
		}
	}
	
}
