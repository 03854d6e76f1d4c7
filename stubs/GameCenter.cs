// Stand-in for iOS Game Center: there is no Game Center here. The local player is signed in on
// Initialize, the scores reported are kept for the run, and the leaderboard is printed.
using UnityEngine;

public class GameCenter
{
	static bool signedIn;
	static long best;

	public void Initialize()
	{
		signedIn = true;
		Debug.Log("Game Center: local player signed in");
	}

	public bool IsUserAuthenticated() { return signedIn; }

	public void ReportScore(long score)
	{
		if (score > best) best = score;
		Debug.Log("Game Center: score " + score + " reported");
	}

	public void ShowLeaderboardUI() { Debug.Log("Game Center leaderboard: 1. local player " + best); }
}
