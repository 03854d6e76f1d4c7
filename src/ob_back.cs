using UnityEngine;

/// <summary>
/// Escape closes the options panel and sets timeScale back to 1.
/// </summary>
public class ob_back : MonoBehaviour {

	public GameObject opt;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
					Time.timeScale=1;
					opt.SetActive(false);
			}
	}
}
