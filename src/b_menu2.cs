using UnityEngine;

/// <summary>
/// Button-only version of b_menu, with the same "fl1" flag.
/// </summary>
public class b_menu2 : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
    	
	}
	
	// Update is called once per frame
	void Update ()
    {
    
    }
    public void click()
    {
                        PlayerPrefs.SetInt("fl1", 1);
                Application.LoadLevel("Menu");
    }

}
