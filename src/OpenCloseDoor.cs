using UnityEngine;

/// <summary>
/// A door that turns 90 degrees about Y to open and back to close. It takes "OpCl" from
/// CharacterInteractor, on an OpenDoor-tagged collider or on the parent of a ChildDoor-tagged one.
/// </summary>
[System.Serializable]
public class OpenCloseDoor : MonoBehaviour {

	private bool Opened;

	public void OpCl() {
		if(Opened == false) {
			transform.Rotate(0, 90, 0);
			Opened = true;
		} else {
			transform.Rotate(0, -90, 0);
			Opened = false;
		}
	}
}
