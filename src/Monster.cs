using UnityEngine;

/// <summary>
/// A character that can be hurt and killed and can follow the player. A dead one stays in the
/// scene with its tag, so kill quests can still count it.
/// </summary>
[System.Serializable]
public class Monster : MonoBehaviour {

	public float HP = 100;
	public int Experience = 10;
	public float Speed = 2;
	public float StopDistance = 2;

	private bool Dead;
	private int Follow;
	private Transform ThisT;
	private Transform PlayerT;
	private Vector3 Target;

	void Awake() {
		ThisT = transform;
	}

	void Update() {
		if(Follow == 1) {
			// Walks on its own height, so a player pivot at another height does not lift it.
			Target = new Vector3(PlayerT.position.x, ThisT.position.y, PlayerT.position.z);
			if(Vector3.Distance(ThisT.position, Target) > StopDistance) {
				ThisT.LookAt(Target);
				ThisT.position = Vector3.MoveTowards(ThisT.position, Target, Speed*Time.deltaTime);
			}
		}
	}

	public void TakeDamage( float Damage ) {
		HP -= Damage;
		if(HP <= 0 && Dead == false) {
			Dead = true;
			Follow = 0;
			UMHar.CurrentExp += Experience;
		}
	}

	/// <summary>
	/// Answers QuestKillMonsters' count.
	/// </summary>
	public void MonsterCheck() {
		if(Dead == true)
			Connector.MonsterKilled++;
	}

	/// <summary>
	/// Stat 1 is the follow state: 1 follows the player, 0 not.
	/// </summary>
	public int GetStat( int StatN ) {
		if(StatN == 1)
			return Follow;
		return 0;
	}

	public void SetStat( int Value ) {
		FollowPlayer(Value == 1);
	}

	public void FollowPlayer( bool FollowIt ) {
		if(FollowIt == true) {
			PlayerT = GameObject.FindWithTag("Player").transform;
			Follow = 1;
		} else
			Follow = 0;
	}
}
