using UnityEngine;

/// <summary>
/// Draws the sign over a world position for as long as ShowSign keeps being called, i.e. while
/// the interactor looks at a character.
/// </summary>
[System.Serializable]
public class SignsController : MonoBehaviour {

	public Texture2D Sign;

	[System.NonSerialized]
	public static Vector3 SignPosition;
	/// <summary>
	/// Frames left to show the sign; ShowSign refills it, Update runs it down.
	/// </summary>
	[System.NonSerialized]
	public static int ShowFrames;

	private Vector3 OnScreen;
	private float SignSize;

	void Start() {
		SignSize = Screen.width*0.05f;
	}

	void Update() {
		if(ShowFrames > 0)
			ShowFrames--;
	}

	void OnGUI() {
		if(ShowFrames > 0) {
			OnScreen = Camera.main.WorldToScreenPoint(SignPosition);
			// Screen y counts from the bottom, GUI y from the top.
			GUI.DrawTexture(new Rect(OnScreen.x - SignSize/2, Screen.height - OnScreen.y - SignSize/2, SignSize, SignSize), Sign);
		}
	}

	public static void ShowSign( Vector3 Position ) {
		SignPosition = Position;
		ShowFrames = 2;
	}
}
