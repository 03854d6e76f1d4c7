/*
 * Sets up the level-select menu from saved progress. It makes sure "level" is at least 1, hides
 * the level2 to level9 objects up to the saved level, and shows the saved record for each of the
 * nine levels. The unlock build flag acts as if every level had been reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelCont : MonoBehaviour {
	public GameObject level2;
	public GameObject level3;
	public GameObject level4;
	public GameObject level5;
	public GameObject level6;
	public GameObject level7;
	public GameObject level8;
	public GameObject level9;
	public int score1;
	public int score2;
	public int score3;
	public int score4;
	public int score5;
	public int score6;
	public int score7;
	public int score8;
	public int score9;
	/// <summary>
	/// Activated, in place of the "b_bg_f" object, once the saved level passes 9 or unlock is set.
	/// </summary>
	public GameObject bg;

	// Use this for initialization
	void Start () {
		// GetInt returns 0 for a missing key, so a fresh install starts at level 1.
		if(PlayerPrefs.GetInt("level")==0)
		{
			PlayerPrefs.SetInt("level",1);
		}
		print ("level = " + PlayerPrefs.GetInt("level"));

		// Each test matches only one level value, so each block hides every object up to its own
		// level. For example, saved level 4 runs only the == 4 block and hides level2, level3 and
		// level4. Level 9 and above fall into the > 8 block. When unlock is set, every block runs
		// and hides all of them.
		if((PlayerPrefs.GetInt("level") == 2)||(AMConfigsParser.AMBuildParamsInside.unlock == true))
		{
			level2.SetActive(false);
		}
		if((PlayerPrefs.GetInt("level") == 3)||(AMConfigsParser.AMBuildParamsInside.unlock == true))
		{
			level2.SetActive(false);
			level3.SetActive(false);
		}
		if((PlayerPrefs.GetInt("level") == 4)||(AMConfigsParser.AMBuildParamsInside.unlock == true))
		{
			level2.SetActive(false);
			level3.SetActive(false);
			level4.SetActive(false);
		}
		if((PlayerPrefs.GetInt("level") == 5)||(AMConfigsParser.AMBuildParamsInside.unlock == true))
		{
			level2.SetActive(false);
			level3.SetActive(false);
			level4.SetActive(false);
			level5.SetActive(false);
		}
		if((PlayerPrefs.GetInt("level") == 6)||(AMConfigsParser.AMBuildParamsInside.unlock == true))
		{
			level2.SetActive(false);
			level3.SetActive(false);
			level4.SetActive(false);
			level5.SetActive(false);
			level6.SetActive(false);
		}
		if((PlayerPrefs.GetInt("level") == 7)||(AMConfigsParser.AMBuildParamsInside.unlock == true))
		{
			level2.SetActive(false);
			level3.SetActive(false);
			level4.SetActive(false);
			level5.SetActive(false);
			level6.SetActive(false);
			level7.SetActive(false);
		}
		if((PlayerPrefs.GetInt("level") == 8)|| (AMConfigsParser.AMBuildParamsInside.unlock == true))
		{
			level2.SetActive(false);
			level3.SetActive(false);
			level4.SetActive(false);
			level5.SetActive(false);
			level6.SetActive(false);
			level7.SetActive(false);
			level8.SetActive(false);
		}
		if((PlayerPrefs.GetInt("level") > 8)||(AMConfigsParser.AMBuildParamsInside.unlock == true))
		{
			level2.SetActive(false);
			level3.SetActive(false);
			level4.SetActive(false);
			level5.SetActive(false);
			level6.SetActive(false);
			level7.SetActive(false);
			level8.SetActive(false);
			level9.SetActive(false);
		}

		// This is only reached when the level goes past 9 or unlock is set, and it throws if no
		// object is named "b_bg_f".
		if((PlayerPrefs.GetInt("level") > 9)||(AMConfigsParser.AMBuildParamsInside.unlock == true))
		{
			GameObject b = GameObject.Find("b_bg_f");
			b.SetActive(false);
			bg.SetActive(true);
		}

		// Each score Text is found by name. Missing rec_N keys read as 0, so unplayed levels show
		// 0.
		GameObject score_1 = GameObject.Find("score_1");
		score_1.GetComponent<Text>().text = PlayerPrefs.GetInt("rec_1").ToString();

		GameObject score_2 = GameObject.Find("score_2");
		score_2.GetComponent<Text>().text = PlayerPrefs.GetInt("rec_2").ToString();

		GameObject score_3 = GameObject.Find("score_3");
		score_3.GetComponent<Text>().text = PlayerPrefs.GetInt("rec_3").ToString();

		GameObject score_4 = GameObject.Find("score_4");
		score_4.GetComponent<Text>().text = PlayerPrefs.GetInt("rec_4").ToString();

		GameObject score_5 = GameObject.Find("score_5");
		score_5.GetComponent<Text>().text = PlayerPrefs.GetInt("rec_5").ToString();

		GameObject score_6 = GameObject.Find("score_6");
		score_6.GetComponent<Text>().text = PlayerPrefs.GetInt("rec_6").ToString();

		GameObject score_7 = GameObject.Find("score_7");
		score_7.GetComponent<Text>().text = PlayerPrefs.GetInt("rec_7").ToString();

		GameObject score_8 = GameObject.Find("score_8");
		score_8.GetComponent<Text>().text = PlayerPrefs.GetInt("rec_8").ToString();

		GameObject score_9 = GameObject.Find("score_9");
		score_9.GetComponent<Text>().text = PlayerPrefs.GetInt("rec_9").ToString();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
