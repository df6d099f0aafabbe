/*
 * Turns touches inside a square on the lower left of the screen into a stepped stick value from -2
 * to 2 on each axis and publishes it to Connector, either the plain pair or the R pair depending
 * on LeftJoy. Update reads touches and moves the knob, and OnGUI draws the base and the knob with
 * the same texture. Both stop while the game is paused or in a cutscene.
 */
using UnityEngine;
using System;

[Serializable]
public class CustomJoystick : MonoBehaviour {

	public bool LeftJoy; // setting, what is it playing [Right or Left]
	public Texture2D JoystickBase;// Textures

	Rect JoystickBaseR, StickR; // Rects	

	Vector2 touchPosition, JoystickStartPoint, StickVector, StickStartVector; // Positions

	[NonSerialized]
	public static GameObject		Player;
	[NonSerialized]
	public static int			PlayerScanTimer = 20;
	private bool	TimerOn;
	private int x;
	private int	y;
	float		JoystickSize = 0.5f;	
	public void Start () {
		JoystickBaseR = new Rect(Screen.width * 0, Screen.height * 0.5f, Screen.height * JoystickSize, Screen.height* JoystickSize);
		JoystickStartPoint = new Vector2 (Screen.width * 0 + Screen.height* JoystickSize/2, Screen.height * 0.5f + Screen.height* JoystickSize/2);
		// The knob is a quarter of the base size, so shifting by an eighth of the base centres the
		// knob's rect on the base centre.
		StickVector = new Vector2 (JoystickStartPoint.x - Screen.height* JoystickSize/8, JoystickStartPoint.y - Screen.height* JoystickSize/8);
		StickStartVector = new Vector2 (JoystickStartPoint.x - Screen.height* JoystickSize/8, JoystickStartPoint.y - Screen.height* JoystickSize/8);
	}

	public void Update () {
		StickR = new Rect (StickVector.x, StickVector.y, Screen.height * JoystickSize/4, Screen.height* JoystickSize/4); // 4
		// While no Player is known, the tag search runs only once every 21 frames instead of every
		// frame.
		if (Player == null)
				if (PlayerScanTimer != 0)
						PlayerScanTimer--;
				else {
						PlayerScanTimer = 20;
						Player = GameObject.FindWithTag ("Player");
				}
		if (UMStats.Paused == false && UMStats.CutSc == false && UMStats.CustomPause == false) {
				for (var i = 0; i < Input.touchCount; ++i) {
						touchPosition = Input.GetTouch (i).position;
						// Touch positions measure y from the bottom of the screen, but GUI rects
						// measure from the top.
						touchPosition.y = Screen.height - touchPosition.y;// correct real position
						if (JoystickBaseR.Contains (touchPosition)) {
								StickVector = new Vector2 (touchPosition.x - Screen.height * JoystickSize / 8, touchPosition.y - Screen.height * JoystickSize / 8); // 8
								touchPosition.x = JoystickStartPoint.x - touchPosition.x;
								touchPosition.y = JoystickStartPoint.y - touchPosition.y;
								// Offsets are normalised by screen width for x and by screen
								// height for y. They are positive when the touch is left of or
								// above the centre.
								touchPosition.x = touchPosition.x / Screen.width;
								touchPosition.y = touchPosition.y / Screen.height;
								x = 0;
								y = 0;
								// With JoystickSize 0.5, an offset below about 0.038 is a dead
								// zone and full deflection starts at 0.125. A touch 0.1 of the
								// screen width left of centre gives x = 1, so left maps to
								// positive x and up maps to negative y.
								if (touchPosition.x > JoystickSize / 13 && touchPosition.x < JoystickSize / 4) x= 1; // 13 and 4
								if (touchPosition.x >= JoystickSize / 4) x = 2;
								if (touchPosition.x < -JoystickSize / 13 && touchPosition.x > -JoystickSize / 4) x = -1;
								if (touchPosition.x <= -JoystickSize / 4) x = -2;
								if (touchPosition.y > JoystickSize / 13 && touchPosition.y < JoystickSize / 4) y = -1;
								if (touchPosition.y >= JoystickSize / 4) y = -2;
								if (touchPosition.y < -JoystickSize / 13 && touchPosition.y > -JoystickSize / 4) y = 1;
								if (touchPosition.y <= -JoystickSize / 4) y = 2;
								if (LeftJoy == false){
									Connector.JoyInputX = x;
									Connector.JoyInputY = y;
								} else {
									Connector.JoyInputRX = x;
									Connector.JoyInputRY = y;
								}
								// Release recentres the stick and zeroes this stick's own pair, but
								// only when the ending touch lies inside the base.
								if (Input.GetTouch (i).phase == TouchPhase.Ended) {
										StickVector = StickStartVector;
										x = 0;
										y = 0;
										if (LeftJoy == false){
											Connector.JoyInputX = 0;
											Connector.JoyInputY = 0;
										} else {
											Connector.JoyInputRX = 0;
											Connector.JoyInputRY = 0;
										}
								}
						}
		
				}
		}
	
	}
	public void OnGUI () {
		if (UMStats.Paused == false && UMStats.CutSc == false && UMStats.CustomPause == false) {
				GUI.DrawTexture (JoystickBaseR, JoystickBase);
				GUI.DrawTexture (StickR, JoystickBase);
		}
		}
}
