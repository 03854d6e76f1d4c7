using UnityEngine;
using UnityEngine.UI;

public class monetka : MonoBehaviour {
	public int CoinValue;
	public double myTime = 5;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The coin lives for myTime seconds and then vanishes uncollected.
		if(myTime >0)
		{
			myTime -=Time.deltaTime;
		}
		if(myTime <=0)
		{
			Destroy(gameObject);
		}
	}
	public void click()
	{
		print ("moneeeetka");
		// Coins go both to the persistent "filochki" total and to the level's on-screen "score1"
		// counter, which must hold a plain integer or int.Parse throws.
		PlayerPrefs.SetInt("filochki", PlayerPrefs.GetInt("filochki") + CoinValue);
		GameObject fil = GameObject.Find("filochki");
		fil.GetComponent<Text>().text = PlayerPrefs.GetInt("filochki").ToString();
		GameObject game_fil = GameObject.Find("score1");
		game_fil.GetComponent<Text>().text = (int.Parse(game_fil.GetComponent<Text>().text) + CoinValue).ToString();
		Destroy (gameObject);
	}
}
