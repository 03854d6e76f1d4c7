/*
 * Start hides B_cup on every platform except iPhone, where it initializes GameCenter instead, and
 * shows ConfirmPanel once when fl1 is 1, resetting that flag. Escape quits only while neither opt
 * nor ConfirmPanel is active.
 */
using UnityEngine;

public class QuitHandler : MonoBehaviour {
	public GameObject opt;
	public GameObject ConfirmPanel;
	// Use this for initialization
	void Start ()
	{
	if(Application.platform!=RuntimePlatform.IPhonePlayer)
		{
			GameObject.Find("B_cup").SetActive(false);
		}
	if(Application.platform==RuntimePlatform.IPhonePlayer)
			{
			GameCenter bestSc=new GameCenter();
			bestSc.Initialize();
			}
		if(PlayerPrefs.GetInt("fl1")==1)
		{
				PlayerPrefs.SetInt("fl1",0);
				ConfirmPanel.SetActive(true);
		}
		Application.runInBackground=false;
	}
	
	// Update is called once per frame
	void Update ()
	{
			if(Input.GetKeyDown(KeyCode.Escape) && !opt.activeSelf && !ConfirmPanel.activeSelf)
			{
					Application.Quit();
			}
	}
}
