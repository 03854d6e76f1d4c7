using UnityEngine;

public class levelButton : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	/// <summary>
	/// Stores the chosen level, which GameLevel reads after the scene loads.
	/// </summary>
	public void click(int index)
	{
			PlayerPrefs.SetInt("current_level",index);
			Application.LoadLevel("Game");
	}
}
