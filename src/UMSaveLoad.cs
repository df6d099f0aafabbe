using UnityEngine;

/// <summary>
/// One save slot in PlayerPrefs. A level scene needs this component for a load to be restored in
/// it.
/// </summary>
[System.Serializable]
public class UMSaveLoad : MonoBehaviour {

	/// <summary>
	/// Set by LoadPlayer; the saved level's UMSaveLoad restores the save and clears it.
	/// </summary>
	[System.NonSerialized]
	public static bool LoadPending;

	public static void SavePlayer() {
		GameObject Player = GameObject.FindWithTag("Player");

		PlayerPrefs.SetString("SavedLevel", Application.loadedLevelName);
		PlayerPrefs.SetFloat("PlayerX", Player.transform.position.x);
		PlayerPrefs.SetFloat("PlayerY", Player.transform.position.y);
		PlayerPrefs.SetFloat("PlayerZ", Player.transform.position.z);

		UMHar.SaveHar();
		UMItems.SaveItems();
		PlaceItems.SaveState();
		NPCHandler.SaveCharecters();
		UMQuests.SaveQuests();

		PlayerPrefs.SetFloat("SaveSlot", 1);
		UMMessageLine.ShowMsg(UMLang.GameSaved);
	}

	public static void LoadPlayer() {
		LoadPending = true;
		Application.LoadLevel(PlayerPrefs.GetString("SavedLevel"));
	}

	/// <summary>
	/// Runs in the first LateUpdate of the loaded level: by then every Awake and Start has run, so
	/// UMItems.IS is set, NPCHandler has its prefabs and Connector has spawned the player; the
	/// characters it creates start before any Update reaches them.
	/// </summary>
	void LateUpdate() {
		if(LoadPending == true) {
			LoadPending = false;

			UMHar.LoadHar();
			UMHar.LoadLvlSeed();
			UMItems.LoadItems();
			PlaceItems.LoadState();
			NPCHandler.LoadCharacters();
			UMQuests.LoadQuests();

			GameObject.FindWithTag("Player").transform.position = new Vector3(PlayerPrefs.GetFloat("PlayerX"),
			                                                                 PlayerPrefs.GetFloat("PlayerY"),
			                                                                 PlayerPrefs.GetFloat("PlayerZ"));
		}
	}
}
