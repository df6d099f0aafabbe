using UnityEngine;

/// <summary>
/// Plays the scene's clips by number through one AudioSource added to this object.
/// </summary>
[System.Serializable]
public class UMSounds : MonoBehaviour {

	public AudioClip[] Sounds;

	[System.NonSerialized]
	public static AudioClip[] SoundsS;
	[System.NonSerialized]
	public static AudioSource Source;

	void Awake() {
		SoundsS = Sounds;
		Source = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
	}

	public static void SoundPlay( int SoundN ) {
		Source.clip = SoundsS[SoundN];
		Source.Play();
	}
}
