using UnityEngine;

/// <summary>
/// Quest states by quest id; 0 means not started. Saved and loaded with the game under keys
/// Quest_0 to Quest_19.
/// </summary>
[System.Serializable]
public class UMQuests : MonoBehaviour {

	public static int QuestsTotal = 20;
	public static int[] Quest = new int[QuestsTotal];

	public static void NewGame() {
		for(int i = 0; i < QuestsTotal; i++)
			Quest[i] = 0;
	}

	public static int CheckQuest( int QuestID ) {
		return Quest[QuestID];
	}

	public static void SetQuest( int QuestID, int State ) {
		Quest[QuestID] = State;
	}

	public static void SaveQuests() {
		for(int i = 0; i < QuestsTotal; i++)
			PlayerPrefs.SetInt("Quest_"+i, Quest[i]);
	}

	public static void LoadQuests() {
		for(int i = 0; i < QuestsTotal; i++)
			Quest[i] = PlayerPrefs.GetInt("Quest_"+i);
	}
}
