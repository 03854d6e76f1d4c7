/*
 * Sets up a level from PlayerPrefs current_level and runs its countdown. Start enables more Lane
 * objects as the level rises (three for 1–3, four for 4–6, five for 7–8, six above 8) and writes a
 * fixed number into the score Text. It also resets filochki to 0 and sets myTime and SecondsLeft
 * to the level's seconds, with FillStep = 1/myTime. Update lowers myTime by frame time, takes one
 * FillStep off the timer image each whole second, and shows lose once myTime drops below 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameLevel : MonoBehaviour {

	public GameObject Lane0;
	public GameObject Lane1;
	public GameObject Lane2;
	public GameObject Lane3;
	public GameObject Lane4;
	public GameObject Lane5;

	public GameObject lose;
	public GameObject timer;

	public double myTime;
	public float SecondsLeft;

	public float FillStep;
	// Use this for initialization
	void Start ()
    {
        PlayerPrefs.SetInt("filochki", 0);
        if(PlayerPrefs.GetInt("current_level")==1|| PlayerPrefs.GetInt("current_level") == 2 || PlayerPrefs.GetInt("current_level") == 3)
        {
            Lane0.SetActive(true);
            Lane1.SetActive(true);
            Lane2.SetActive(true);
            if(PlayerPrefs.GetInt("current_level") == 1)
            {
                GameObject.Find("score").GetComponent<Text>().text = "85";
            }
            if (PlayerPrefs.GetInt("current_level") == 2)
            {
                GameObject.Find("score").GetComponent<Text>().text = "120";
            }
            if (PlayerPrefs.GetInt("current_level") == 3)
            {
                GameObject.Find("score").GetComponent<Text>().text = "105";
            }
            myTime = 120f;
            SecondsLeft = 120f;
            // 100/myTime/100 equals 1/myTime: for 120 seconds FillStep is about 0.00833, so 120
            // steps take a full fill amount down to 0.
            FillStep = (float)(100f / myTime / 100f);
        }
        if (PlayerPrefs.GetInt("current_level") == 4 || PlayerPrefs.GetInt("current_level") == 5 || PlayerPrefs.GetInt("current_level") == 6)
        {
            Lane0.SetActive(true);
            Lane1.SetActive(true);
            Lane2.SetActive(true);
            Lane3.SetActive(true);
            myTime = 160f;
            SecondsLeft = 160f;
            FillStep = (float)(100f / myTime / 100f);
            if (PlayerPrefs.GetInt("current_level") == 4)
            {
                GameObject.Find("score").GetComponent<Text>().text = "130";
            }
            if (PlayerPrefs.GetInt("current_level") == 5)
            {
                GameObject.Find("score").GetComponent<Text>().text = "115";
            }
            if (PlayerPrefs.GetInt("current_level") == 6)
            {
                GameObject.Find("score").GetComponent<Text>().text = "105";
            }
        }
        if (PlayerPrefs.GetInt("current_level") == 7 || PlayerPrefs.GetInt("current_level") == 8)
        {
            Lane0.SetActive(true);
            Lane1.SetActive(true);
            Lane2.SetActive(true);
            Lane3.SetActive(true);
            Lane4.SetActive(true);
            myTime = 200f;
            SecondsLeft = 200f;
            FillStep = (float)(100f / myTime / 100f);
            if (PlayerPrefs.GetInt("current_level") == 7)
            {
                GameObject.Find("score").GetComponent<Text>().text = "175";
            }
            if (PlayerPrefs.GetInt("current_level") == 8)
            {
                GameObject.Find("score").GetComponent<Text>().text = "135";
            }
        }
        // Levels above 10 turn on all six lanes but set no time or score text, so myTime,
        // SecondsLeft and FillStep keep whatever values they already held.
        if (PlayerPrefs.GetInt("current_level") > 8)
        {
            Lane0.SetActive(true);
            Lane1.SetActive(true);
            Lane2.SetActive(true);
            Lane3.SetActive(true);
            Lane4.SetActive(true);
            Lane5.SetActive(true);
            if (PlayerPrefs.GetInt("current_level") == 9)
            {
                GameObject.Find("score").GetComponent<Text>().text = "195";
                myTime = 240f;
                SecondsLeft = 240f;
                FillStep = (float)(100f/myTime/100f);
            }
            if(PlayerPrefs.GetInt("current_level") == 10)
            {
                GameObject.Find("score").GetComponent<Text>().text = "9999";
                myTime = 9999f;
                SecondsLeft = 9999f;
                FillStep = (float)(100f / myTime / 100f);
            }
        }
    }
	
	// Update is called once per frame
	void Update ()
	{
			// A step fires whenever the integer part of myTime equals SecondsLeft. With 120, the
			// first frame fires at 120 and the next fires at about 119.98, since its integer part
			// is 119. After that, one fires each time myTime falls past a whole number, down to
			// SecondsLeft 0 when myTime is below 1.
			if((int)SecondsLeft==(int)myTime)
			{
					timer.GetComponent<Image>().fillAmount-=FillStep;
					SecondsLeft--;
			}
			// myTime stops shrinking once it is 0 or below, so after the first negative value it
			// stays there and lose is set active on every frame.
			if(myTime>0)
			{
					myTime-=Time.deltaTime;
			}
			if(myTime<0)
			{
					lose.SetActive(true);
			}
	}
}
