using UnityEngine;

/// <summary>
/// The scene's one sound player. Each NOISLY value picks the clip at the same index in clips.
/// </summary>
public class sound : MonoBehaviour {
	public enum NOISLY { right, wrong, e2 }
	public static sound initiates;
	public AudioClip[] clips;

	// Set in Awake, so each loaded scene's player replaces the last one.
	void Awake () {
		initiates = this;
	}

	public void play(NOISLY noise)
	{
		GetComponent<AudioSource>().PlayOneShot(clips[(int)noise]);
	}
}
