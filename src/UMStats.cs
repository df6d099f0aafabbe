using UnityEngine;

/// <summary>
/// Shared game state and the scene's look: the settings set in the Inspector are copied into the
/// statics in Awake, so every other script can read them from its own Start on.
/// </summary>
[System.Serializable]
public class UMStats : MonoBehaviour {

	[System.NonSerialized]
	public static bool Paused;
	[System.NonSerialized]
	public static bool CutSc;
	[System.NonSerialized]
	public static bool CustomPause;

	/// <summary>
	/// 0 English, 1 Russian.
	/// </summary>
	[System.NonSerialized]
	public static int Lang;
	/// <summary>
	/// Cursor speed option: 0 normal, 1 fast, 2 slow.
	/// </summary>
	[System.NonSerialized]
	public static int Sens;
	[System.NonSerialized]
	public static bool ResetItems;
	[System.NonSerialized]
	public static int UsedWarpDoor;

	[System.NonSerialized]
	public static bool USL;
	[System.NonSerialized]
	public static int StIt;
	[System.NonSerialized]
	public static string MMN = "";
	[System.NonSerialized]
	public static string MSN = "";

	[System.NonSerialized]
	public static GUIStyle AMG;
	[System.NonSerialized]
	public static GUIStyle SWLO;
	[System.NonSerialized]
	public static GUIStyle IMG;
	[System.NonSerialized]
	public static GUIStyle LLO;
	[System.NonSerialized]
	public static GUIStyle SLO;
	[System.NonSerialized]
	public static GUIStyle EGUI;

	[System.NonSerialized]
	public static Texture2D BPc;
	[System.NonSerialized]
	public static Texture2D RTe;

	public string MainMenuName = "";
	public string FirstLevelName = "";
	public bool UseSaveLoad = true;
	public int StoreItems;

	public GUIStyle ButtonStyle = new GUIStyle();
	public GUIStyle TextStyle = new GUIStyle();
	public GUIStyle InactiveStyle = new GUIStyle();
	public GUIStyle LargeStyle = new GUIStyle();
	public GUIStyle BarsStyle = new GUIStyle();
	public GUIStyle EmptyStyle = new GUIStyle();

	public Texture2D ButtonPicture;
	public Texture2D Frame;

	void Awake() {
		MMN = MainMenuName;
		MSN = FirstLevelName;
		USL = UseSaveLoad;
		StIt = StoreItems;

		AMG = ButtonStyle;
		SWLO = TextStyle;
		IMG = InactiveStyle;
		LLO = LargeStyle;
		SLO = BarsStyle;
		EGUI = EmptyStyle;

		BPc = ButtonPicture;
		RTe = Frame;

		// A scene left paused, in a cutscene or behind a box (pause menu exit, death menu, fade-out)
		// must not carry that into the next scene.
		Paused = false;
		CutSc = false;
		CustomPause = false;
	}
}
