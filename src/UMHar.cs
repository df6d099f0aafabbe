/*
 * Holds the player's stats as static fields that other scripts read and write, and persists them
 * through PlayerPrefs. Update levels the player up whenever experience reaches the threshold. The
 * Save/Load pairs write and read the same keys, all stored as floats and cast back to int where
 * the field is an int. Heal and RestoreMana cap the result at the maximum, show a message and take
 * one item from UMItems.Item.
 */
using UnityEngine;

[System.Serializable]
public class UMHar : MonoBehaviour {

	public static float PlayerHP = 100;	
	public static float PlayerMaxHP = 100;
	public static float PlayerMP = 100;
	public static float PlayerMaxMP = 100;
	public static float ExpToNextLevel = 100;
	public static int PlayerLevel = 1;
	public static int MagicLevel = 1;
	public static float ToHeal;
	public static int LevelSeed;
	
	public static string MainQuestMess = "";

	public static int CurrentExp;
	public static int FreeSkillPoints;
	
	public static int SkillsTotal = 10;
	/// <summary>
	/// Sized from SkillsTotal when the class is initialized (10 entries); the save and load loops
	/// use indexes 9 down to 0.
	/// </summary>
	public static int[] Skills = new int[SkillsTotal]; 
	
	public static int LevelsOpened;
	public static int LevelPoints_1;
	public static int LevelPoints_2;
	public static int LevelPoints_3;
	public static int LevelPoints_4;
	public static int LevelPoints_5;

	public void Start() {

	}


	
	public void Update() {
		// Checked once per frame, so at most one level is gained per frame.
		if(CurrentExp >= ExpToNextLevel) 
			NextLevel();
	}


	public void NextLevel() {
		CurrentExp = 0;
		// Threshold grows by 25% per level (100, 125, 156.25, ...), while experience restarts from
		// zero.
		ExpToNextLevel *= 1.25f;
		PlayerLevel++;
		FreeSkillPoints++;
		PlayerHP = PlayerMaxHP; 
		PlayerMP = PlayerMaxMP;
	}

	/// <summary>
	/// Restores the starting stats; Skills, level progress and LevelSeed keep their values.
	/// </summary>
	public static void ResetHars() {
		PlayerHP = 100;	
		PlayerMaxHP = 100;
		MagicLevel = 1;
		PlayerMP = 100;
		PlayerMaxMP = 100; 
		FreeSkillPoints = 0;
		CurrentExp = 0;
		ExpToNextLevel = 100;
		PlayerLevel = 1;
	}

	public static void GenLvlSeed() {
		// With int arguments the upper bound is excluded, so the seed is 0 to 99; it is stored as
		// a float and LoadLvlSeed casts it back.
		LevelSeed = Random.Range(0,100);
		PlayerPrefs.SetFloat ("LevelSeed", LevelSeed);
	}
	
	public static void LoadLvlSeed() {
		LevelSeed = (int)PlayerPrefs.GetFloat ("LevelSeed");
	}

	public static void SaveHar() {
		PlayerPrefs.SetFloat ("PlayerHP", PlayerHP);
		PlayerPrefs.SetFloat ("PlayerMP", PlayerMP);
		PlayerPrefs.SetFloat ("MagicLevel", MagicLevel);
		PlayerPrefs.SetFloat ("PlayerMaxHP", PlayerMaxHP);
		PlayerPrefs.SetFloat ("PlayerMaxMP", PlayerMaxMP);
		PlayerPrefs.SetFloat ("PlayerLevel", PlayerLevel);
		PlayerPrefs.SetFloat ("CurrentExp", CurrentExp);
		PlayerPrefs.SetFloat ("ExpToNextLevel", ExpToNextLevel);
		PlayerPrefs.SetFloat ("FreeSkillPoints", FreeSkillPoints);

		// SkillsTotal is reused as the loop counter, writing keys Skill9 down to Skill0, and holds
		// -1 afterwards.
		SkillsTotal = 9;
		while(SkillsTotal != -1) {
			PlayerPrefs.SetFloat ("Skill"+SkillsTotal, Skills[SkillsTotal]);
			SkillsTotal --;
		}
	}
	
	public static void LoadHar() {
		// Keys absent from PlayerPrefs read as 0, so loading before any save zeroes these stats.
		PlayerMP = PlayerPrefs.GetFloat ("PlayerMP");
		PlayerHP = PlayerPrefs.GetFloat ("PlayerHP");
		MagicLevel = (int)PlayerPrefs.GetFloat ("MagicLevel");
		PlayerMaxMP = PlayerPrefs.GetFloat ("PlayerMaxMP");
		PlayerMaxHP = PlayerPrefs.GetFloat ("PlayerMaxHP");
		CurrentExp = (int)PlayerPrefs.GetFloat ("CurrentExp");
		PlayerLevel = (int)PlayerPrefs.GetFloat ("PlayerLevel");
		ExpToNextLevel = PlayerPrefs.GetFloat ("ExpToNextLevel");
		FreeSkillPoints = (int)PlayerPrefs.GetFloat ("FreeSkillPoints");
		
		SkillsTotal = 9;
		while(SkillsTotal != -1) {
			Skills[SkillsTotal] = (int)PlayerPrefs.GetFloat ("Skill"+SkillsTotal);
			SkillsTotal --;
		}
	}

	public static void LoadLevels() {
		LevelsOpened = (int)PlayerPrefs.GetFloat ("LevelsOpened");
		LevelPoints_1 = (int)PlayerPrefs.GetFloat ("LevelPoints_1");
		LevelPoints_2 = (int)PlayerPrefs.GetFloat ("LevelPoints_2");
		LevelPoints_3 = (int)PlayerPrefs.GetFloat ("LevelPoints_3");
		LevelPoints_4 = (int)PlayerPrefs.GetFloat ("LevelPoints_4");
		LevelPoints_5 = (int)PlayerPrefs.GetFloat ("LevelPoints_5");
	}
	
	public static void SaveLevels() {
		PlayerPrefs.SetFloat ("LevelsOpened", LevelsOpened);
		PlayerPrefs.SetFloat ("LevelPoints_1", LevelPoints_1);
		PlayerPrefs.SetFloat ("LevelPoints_2", LevelPoints_2);
		PlayerPrefs.SetFloat ("LevelPoints_3", LevelPoints_3);
		PlayerPrefs.SetFloat ("LevelPoints_4", LevelPoints_4);
		PlayerPrefs.SetFloat ("LevelPoints_5", LevelPoints_5);
	}
	
	public static void Heal( float Restore, bool UseItem ) {
		// ToHeal is the unclamped result: 80 HP plus 30 with a maximum of 100 gives 110, so HP is
		// set to 100; at or above the maximum nothing changes.
		ToHeal = UMHar.PlayerHP+Restore;
		if(PlayerMaxHP > PlayerHP) {
			if(ToHeal < PlayerMaxHP)
				UMHar.PlayerHP += Restore;
			else
				UMHar.PlayerHP = PlayerMaxHP;

			// The message shows the requested amount, not the amount actually added.
			UMMessageLine.ShowMsg( UMLang.Health + " + " + Restore );
			// One unit is taken from item slot 20 only when UseItem is true.
			if(UseItem == true)
				UMItems.Item[20] -= 1;
				
		} else
			UMMessageLine.ShowMsg( UMLang.FullHealth);
	}
	
	public static void Heal( float Restore, int UseItem ) {
		ToHeal = UMHar.PlayerHP+Restore;
		if(PlayerMaxHP > PlayerHP) {
			if(ToHeal < PlayerMaxHP)
				UMHar.PlayerHP += Restore;
			else
				UMHar.PlayerHP = PlayerMaxHP;

			UMMessageLine.ShowMsg( UMLang.Health + " + " + Restore );
			// Here the given item ID is always consumed whenever any healing happens.
			UMItems.Item[UseItem] -= 1;
				
		} else
			UMMessageLine.ShowMsg( UMLang.FullHealth);
	}
	
	public static void RestoreMana( float Restore, int UseItem) {
		ToHeal = UMHar.PlayerMP+Restore;
		// A full mana pool shows no message and consumes nothing.
		if(UMHar.PlayerMaxMP > PlayerMP) {
			if(ToHeal < UMHar.PlayerMaxMP)
				UMHar.PlayerMP += Restore;
			else
				UMHar.PlayerMP = UMHar.PlayerMaxMP;
		
			UMMessageLine.ShowMsg( UMLang.ManaT + " + " + Restore );
			UMItems.Item[UseItem] -= 1;	
		}
	}
	
}
