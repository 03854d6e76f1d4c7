using UnityEngine;

/// <summary>
/// The scene's one sound player. Each Effect value picks the clip at the same index in clips.
/// </summary>
public class sound : MonoBehaviour {
	public enum Effect { right, wrong, e2 }
	public static sound instance;
	public AudioClip[] clips;

	// Set in Awake, so each loaded scene's player replaces the last one.
	void Awake () {
		instance = this;
	}

	public void play(Effect effect)
	{
		GetComponent<AudioSource>().PlayOneShot(clips[(int)effect]);
	}
}
