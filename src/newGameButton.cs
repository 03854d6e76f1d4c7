/*
 * Resets saved progress: it zeroes the nine rec_N records, sets level back to 1 and fl1 to 1,
 * swaps bg for bg_f, and reloads the "Menu" scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class newGameButton : MonoBehaviour {
	public GameObject bg;
	public GameObject bg_f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void click()
	{
			PlayerPrefs.SetInt("rec_1",0);
			PlayerPrefs.SetInt("rec_2",0);
			PlayerPrefs.SetInt("rec_3",0);
			PlayerPrefs.SetInt("rec_4",0);
			PlayerPrefs.SetInt("rec_5",0);
			PlayerPrefs.SetInt("rec_6",0);
			PlayerPrefs.SetInt("rec_7",0);
			PlayerPrefs.SetInt("rec_8",0);
			PlayerPrefs.SetInt("rec_9",0);
			PlayerPrefs.SetInt("level",1);
			PlayerPrefs.SetInt("fl1",1);
			bg.SetActive(false);
			bg_f.SetActive(true);
			Application.LoadLevel("Menu");
	}
}
