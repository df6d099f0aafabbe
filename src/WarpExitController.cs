using UnityEngine;

/// <summary>
/// A warp door, tagged WarpZone. Using it loads LevelToLoad, where the player comes out at the
/// door with the same DoorNumber.
/// </summary>
[System.Serializable]
public class WarpExitController : MonoBehaviour {

	public int DoorNumber;
	public string LevelToLoad = "";

	public static void PlacePlayer( int Door ) {
		if(Connector.Player == null)
			return;

		GameObject[] Doors = GameObject.FindGameObjectsWithTag("WarpZone");
		for(int i = 0; i < Doors.Length; i++) {
			WarpExitController Exit = (WarpExitController)Doors[i].GetComponent(typeof(WarpExitController));
			if(Exit != null && Exit.DoorNumber == Door) {
				Connector.Player.transform.position = Exit.transform.position;
				Connector.Player.transform.rotation = Exit.transform.rotation;
			}
		}
	}

	/// <summary>
	/// Sent by CharacterInteractor. NextLevel records the followers first, so they come along.
	/// </summary>
	public void LoadLevel() {
		Connector.NextLevel();
		UMStats.UsedWarpDoor = DoorNumber;
		Application.LoadLevel(LevelToLoad);
	}
}
