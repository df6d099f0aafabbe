/*
 * Draws four on-screen arrows and turns touches on them into the shared Connector.JoyInputX and
 * JoyInputY values that FPSControl reads. Both drawing and input stop while UMStats reports a
 * pause, a custom pause or a cutscene.
 */
using UnityEngine;
using System;

[Serializable]
public class ArrowsJS : MonoBehaviour {

	 private Vector2 touchPosition; 
	 
public Texture2D ArrowU;
private Rect ArrowUT;

public Texture2D ArrowL;
private Rect ArrowLT;

public Texture2D ArrowR;
private Rect ArrowRT;

public Texture2D ArrowD;
private Rect ArrowDT;
	
	// Use this for initialization
	public virtual void Start () {
	
	// Each arrow is a square 10% of screen width wide; on 1920x1080 the left arrow spans x 19.2 to
	// 211.2 and y 864 to 1056.
	ArrowLT = new Rect(Screen.width * 0.01f, Screen.height * 0.8f, Screen.width * 0.1f, Screen.width * 0.1f);
	ArrowDT = new Rect(Screen.width * 0.11f, Screen.height * 0.8f, Screen.width * 0.1f, Screen.width * 0.1f);
	ArrowUT = new Rect(Screen.width * 0.11f, Screen.height * 0.63f, Screen.width * 0.1f, Screen.width * 0.1f);
	ArrowRT = new Rect(Screen.width * 0.21f, Screen.height * 0.8f, Screen.width * 0.1f, Screen.width * 0.1f);
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	if(!UMStats.Paused && !UMStats.CutSc &&!UMStats.CustomPause){
	 for (int x = 0; x < Input.touchCount; x++) {
	        
	            touchPosition = Input.GetTouch(x).position;
				// Touch positions count y from the bottom, but GUI Rects count from the top, so y
				// is flipped: a touch at y 100 on a 1080-high screen is tested at 980.
				touchPosition.y = Screen.height - touchPosition.y;
				
				if(ArrowLT.Contains(touchPosition))
				{
					// Left gives X 1, which FPSControl treats as strafe left, and up gives Y -1,
					// which it treats as forward. An axis returns to 0 only when a touch ends
					// inside that arrow.
					Connector.JoyInputX = 1;
					if(Input.GetTouch(x).phase == TouchPhase.Ended)
						Connector.JoyInputX = 0;
				}
				
				if(ArrowDT.Contains(touchPosition))
				{           
					Connector.JoyInputY = 1;
					if(Input.GetTouch(x).phase == TouchPhase.Ended)
						Connector.JoyInputY = 0;
				}
				
				if(ArrowUT.Contains(touchPosition))
				{
					Connector.JoyInputY = -1;
					if(Input.GetTouch(x).phase == TouchPhase.Ended)
						Connector.JoyInputY = 0;
				}
				
				if(ArrowRT.Contains(touchPosition))
				{
					Connector.JoyInputX = -1;
					if(Input.GetTouch(x).phase == TouchPhase.Ended)
						Connector.JoyInputX = 0;
				}
				
	}
	}
	}
	
	public virtual void OnGUI () {
	if(!UMStats.Paused && !UMStats.CutSc &&!UMStats.CustomPause){
		GUI.DrawTexture(ArrowLT, ArrowL);
		GUI.DrawTexture(ArrowDT, ArrowD);
		GUI.DrawTexture(ArrowUT, ArrowU);
		GUI.DrawTexture(ArrowRT, ArrowR);
	}
	}
}
