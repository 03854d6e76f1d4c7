using UnityEngine;

/// <summary>
/// Escape or the button returns to the menu. It sets "fl1" first so QuitHandler opens the confirm
/// panel.
/// </summary>
public class b_menu : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
    	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PlayerPrefs.SetInt("fl1",1);
            Application.LoadLevel("Menu");
        }
    }
    public void click()
    {
                        PlayerPrefs.SetInt("fl1", 1);
                Application.LoadLevel("Menu");
    }

}
