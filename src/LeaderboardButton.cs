using UnityEngine;

/// <summary>
/// On iPhone, opens the leaderboard and reports "best", but only when the user is authenticated.
/// </summary>
public class LeaderboardButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void click()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
						GameCenter bestSc = new GameCenter ();
						if (bestSc.IsUserAuthenticated ()) {
								bestSc.ShowLeaderboardUI ();
								bestSc.ReportScore (PlayerPrefs.GetInt ("best"));
						}
		}
	}
}
