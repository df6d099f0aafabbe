/*
 * Manages five touch buttons whose pressed state is shared through static arrays, so other scripts
 * can poll MTButtons.Button(index). Update counts down each button's hold timer and clears the
 * button when the timer is spent, then marks any button whose rect contains a touch. OnGUI draws
 * the buttons flagged in ShowButtons, each with an optional number from ShowVal. A button whose
 * ButtonPlaces entry is (0, 0) is neither hit-tested nor drawn.
 */
using UnityEngine;
using System;

[Serializable]
public class Boundary {
	public Vector2 min;
	public Vector2 max;
}
[Serializable]
public class MTButtons : MonoBehaviour {

	
	/// <summary>
	/// Set by touches in Update and read through Button. These arrays are static, so all MTButtons
	/// instances share them.
	/// </summary>
	[NonSerialized]
	public static bool[] ButtonPressed = new bool[5];
	/// <summary>
	/// A value of 1 makes OnGUI draw that button, and Start sets all five to 1 when
	/// ButtonsWorkingAtStart is on.
	/// </summary>
	[NonSerialized]
	public static int[] ShowButtons = new int[5];
	[NonSerialized]
	public static int[] ShowVal = new int[5];
			
	public bool	ButtonsWorkingAtStart;
	public Vector2[] ButtonPlaces = new Vector2[5];
	/// <summary>
	/// The number of further Updates a press stays reported after the last touch.
	/// </summary>
	private int[] ButtonCoolDown = new int[5];
	public Texture2D BasicButtonPic;
	private Rect[] ButtonsRect = new Rect[5];
	public Texture2D[] ButtonsPic = new Texture2D[5];
	Vector2 		touchPosition;
	public void Start(){
		if (ButtonsWorkingAtStart == true) {
				ShowButtons [0] = 1;
				ShowButtons [1] = 1;
				ShowButtons [2] = 1;
				ShowButtons [3] = 1;
				ShowButtons [4] = 1;
		}
		// Each rect is a square with sides one tenth of the screen width, placed by ButtonPlaces
		// as fractions of the screen.
		ButtonsRect[0] = new Rect(Screen.width  * ButtonPlaces[0].x, Screen.height * ButtonPlaces[0].y , Screen.width * 0.1f, Screen.width *0.1f);
		ButtonsRect[1] = new Rect(Screen.width  * ButtonPlaces[1].x, Screen.height * ButtonPlaces[1].y , Screen.width * 0.1f, Screen.width *0.1f);
		ButtonsRect[2] = new Rect(Screen.width  * ButtonPlaces[2].x, Screen.height * ButtonPlaces[2].y , Screen.width * 0.1f, Screen.width *0.1f);
		ButtonsRect[3] = new Rect(Screen.width  * ButtonPlaces[3].x, Screen.height * ButtonPlaces[3].y , Screen.width * 0.1f, Screen.width *0.1f);
		ButtonsRect[4] = new Rect(Screen.width  * ButtonPlaces[4].x, Screen.height * ButtonPlaces[4].y , Screen.width * 0.1f, Screen.width *0.1f);
	}

	public void Update () {
		// The countdown runs before this frame's touches are read. A cooldown of 3 keeps a button
		// pressed for three more Updates after the last touch and clears it on the fourth. A
		// cooldown of 0 clears it on the next Update unless a touch sets it again.
		if (ButtonCoolDown[0] > 0) ButtonCoolDown[0]--;
		else ButtonPressed[0] = false;
		if (ButtonCoolDown[1] > 0) ButtonCoolDown[1]--;
		else ButtonPressed[1] = false;
		if (ButtonCoolDown[2] > 0) ButtonCoolDown[2]--;
		else ButtonPressed[2] = false;
		if (ButtonCoolDown[3] > 0) ButtonCoolDown[3]--;
		else ButtonPressed[3] = false;
		if (ButtonCoolDown[4] > 0) ButtonCoolDown[4]--;
		else ButtonPressed[4] = false;
		if(UMStats.Paused == false && UMStats.CutSc == false && UMStats.CustomPause == false)
		for (var i = 0; i < Input.touchCount; ++i) {
				touchPosition = Input.GetTouch(i).position;
				touchPosition.y = Screen.height - touchPosition.y;
				if(ButtonPlaces[0].x != 0 || ButtonPlaces[0].y != 0)
				if (ButtonsRect[0].Contains(touchPosition)){	
						ButtonPressed[0] = true;
						ButtonCoolDown[0] = 3;
					}
				if(ButtonPlaces[1].x != 0 || ButtonPlaces[1].y != 0)
				if (ButtonsRect[1].Contains(touchPosition)){
					    ButtonPressed[1] = true;
						ButtonCoolDown[1] = 0;
					}
				if(ButtonPlaces[2].x != 0 || ButtonPlaces[2].y != 0)
				if (ButtonsRect[2].Contains(touchPosition)){
						ButtonPressed[2] = true;
						ButtonCoolDown[2] = 0;
					}
				if(ButtonPlaces[3].x != 0 || ButtonPlaces[3].y != 0)
				if (ButtonsRect[3].Contains(touchPosition)){
					    ButtonPressed[3] = true;
						ButtonCoolDown[3] = 3;
					}
				if(ButtonPlaces[4].x != 0 || ButtonPlaces[4].y != 0)
				if (ButtonsRect[4].Contains(touchPosition)){
					    ButtonPressed[4] = true;
						ButtonCoolDown[4] = 3;
					}
			}
	}
	public void OnGUI(){
		if (UMStats.Paused == false && UMStats.CutSc == false && UMStats.CustomPause == false) {
						if (ShowButtons [0] == 1)
						ShowButton(0);
				if (ShowButtons [1] == 1)
						ShowButton(1);
				if (ShowButtons [2] == 1)
						ShowButton(2);
				if (ShowButtons [3] == 1)
						ShowButton(3);
				if (ShowButtons [4] == 1)
						ShowButton(4);
		}
	}
	public void ShowButton(int Mode){
		if(ButtonPlaces[Mode].x != 0 || ButtonPlaces[Mode].y != 0){
				if(BasicButtonPic != null)GUI.DrawTexture(ButtonsRect[Mode], BasicButtonPic);
				GUI.DrawTexture(ButtonsRect[Mode], ButtonsPic[Mode]);
				// The number is shown only when ShowVal is nonzero, drawn over the button in the
				// UMStats.SWLO style.
				if(ShowVal[Mode] != 0)GUI.Label(ButtonsRect[Mode], ShowVal[Mode] + "", UMStats.SWLO);
			}
		}
	public static bool Button(int Mode){
		return ButtonPressed[Mode];
	}
}
