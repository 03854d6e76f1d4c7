/*
 * When this component starts, it reads the current level and the highest unlocked level from
 * PlayerPrefs, and the score from the scrore object's Text. It then runs the block that matches
 * current_level, from 1 to 10. Each block may unlock the next level when the score meets a
 * hard-coded threshold, and it writes the score and the threshold into Text children of fon_pp.
 * Levels 1 to 9 also keep a per-level best in rec_N. Every block adds the score to a running best
 * total, and on iPhone reports that total through a new GameCenter instance when
 * IsUserAuthenticated returns true.
 */
using UnityEngine;
using UnityEngine.UI;

public class win_lose : MonoBehaviour {


	public GameObject scrore; // объект, откуда считывается набранное количество очков
	public int need; // количество очков, необходимых для прохождения уровня
	void Start () {

		// If no object has this name, fon is null, and any level block throws when it writes the
		// result texts.
		GameObject fon = GameObject.Find("fon_pp"); 
		print ("cur_lev="+PlayerPrefs.GetInt("current_level")); // какой уровень начат
		print ("lev="+PlayerPrefs.GetInt("level")); // до какого уровня лвл пройден	
		print ("score="+scrore.GetComponent<Text>().text);	// сколько очков набрано

		// PlayerPrefs.GetInt returns 0 for a missing key, so without current_level no block runs
		// and nothing is saved. The ifs are not chained with else, but only one can match, because
		// no block writes current_level.
		if (PlayerPrefs.GetInt("current_level")==1) {
			// The unlock happens only when the level being played is the highest unlocked one, so
			// replaying an earlier level never advances progress. A missing level key reads as 0,
			// which matches no current_level from 1 to 10. Example: level=1, current_level=1,
			// score 90 makes level 2; level=3, current_level=1 changes nothing.
			if ((PlayerPrefs.GetInt("level")==PlayerPrefs.GetInt("current_level"))&&(PlayerPrefs.GetInt("level")<10)) {
				// The threshold is inclusive: 85 passes and 84 does not. int.Parse throws if the
				// text is not a plain integer or does not fit in an int, which ends Start before
				// anything is saved.
				if (int.Parse(scrore.GetComponent<Text>().text)>=85){ // проверка на прохождение уровня
					PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level")+1); // открытие следующего уровня
					print ("wiiiin");
				}
			}
			// The parameterless GetComponentsInChildren skips inactive children, so deactivating
			// or reordering a Text under fon_pp changes which one is index 3 or 4.
			fon.GetComponentsInChildren<Text>()[3].text = scrore.GetComponent<Text>().text; // запись набранного количества очков
			fon.GetComponentsInChildren<Text>()[4].text = "85";								// запись необходимого количества очков
			// A missing rec_1 reads as 0, so the first positive score becomes the record, and a
			// score equal to the record does not rewrite it.
			if (PlayerPrefs.GetInt("rec_1")<int.Parse(scrore.GetComponent<Text>().text))	// запись лучшего результата прохождения лвла
			{
				PlayerPrefs.SetInt("rec_1",int.Parse(scrore.GetComponent<Text>().text));
			}
			// Best grows with every play, including replays and failed attempts. For example,
			// scoring 90 and then 70 on level 1 leaves best at 160.
			PlayerPrefs.SetInt("best", PlayerPrefs.GetInt("best",0)+int.Parse(scrore.GetComponent<Text>().text)); // сложение всех набранных очков по всем уровням
			// Send score to gameCenter
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				// The accumulated total is reported, not this level's score.
				GameCenter gameCenter = new GameCenter();
				if (gameCenter.IsUserAuthenticated())
				{
					gameCenter.ReportScore(PlayerPrefs.GetInt("best"));
				}
			}
		}	
		// Levels 2 to 9 repeat the level 1 block with their own threshold and rec_N key. Each
		// threshold appears twice per block, in the comparison and in the displayed text, so both
		// must be changed together.
		if (PlayerPrefs.GetInt("current_level")==2) {
			if ((PlayerPrefs.GetInt("level")==PlayerPrefs.GetInt("current_level"))&&(PlayerPrefs.GetInt("level")<10)) {
				if (int.Parse(scrore.GetComponent<Text>().text)>=120){ 
					PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level")+1);
					print ("wiiiin");
				}
			}
			fon.GetComponentsInChildren<Text>()[3].text = scrore.GetComponent<Text>().text;
			fon.GetComponentsInChildren<Text>()[4].text = "120";
			if (PlayerPrefs.GetInt("rec_2")<int.Parse(scrore.GetComponent<Text>().text)) 
			{
				PlayerPrefs.SetInt("rec_2",int.Parse(scrore.GetComponent<Text>().text));
				
			}
			// The plain GetInt still returns 0 for a missing best, the same as the explicit
			// default used for level 1.
			PlayerPrefs.SetInt("best", PlayerPrefs.GetInt("best")+int.Parse(scrore.GetComponent<Text>().text));
			// Send score to gameCenter
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				GameCenter gameCenter = new GameCenter();
				if (gameCenter.IsUserAuthenticated())
				{
					gameCenter.ReportScore(PlayerPrefs.GetInt("best"));
				}
			}
		}		
		if (PlayerPrefs.GetInt("current_level")==3) {
			if ((PlayerPrefs.GetInt("level")==PlayerPrefs.GetInt("current_level"))&&(PlayerPrefs.GetInt("level")<10)) {
				if (int.Parse(scrore.GetComponent<Text>().text)>=105){ 
					PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level")+1);
					print ("wiiiin");
				}
			}
			fon.GetComponentsInChildren<Text>()[3].text = scrore.GetComponent<Text>().text;
			fon.GetComponentsInChildren<Text>()[4].text = "105";
			if (PlayerPrefs.GetInt("rec_3")<int.Parse(scrore.GetComponent<Text>().text))
			{
				PlayerPrefs.SetInt("rec_3",int.Parse(scrore.GetComponent<Text>().text));
				
			}
			PlayerPrefs.SetInt("best", PlayerPrefs.GetInt("best")+int.Parse(scrore.GetComponent<Text>().text));
			// Send score to gameCenter
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				GameCenter gameCenter = new GameCenter();
				if (gameCenter.IsUserAuthenticated())
				{
					gameCenter.ReportScore(PlayerPrefs.GetInt("best"));
				}
			}
		}	
		if (PlayerPrefs.GetInt("current_level")==4) {
			if ((PlayerPrefs.GetInt("level")==PlayerPrefs.GetInt("current_level"))&&(PlayerPrefs.GetInt("level")<10)) {
				if (int.Parse(scrore.GetComponent<Text>().text)>=130){ 
					PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level")+1);
					print ("wiiiin");
				}
			}
			fon.GetComponentsInChildren<Text>()[3].text = scrore.GetComponent<Text>().text;
			fon.GetComponentsInChildren<Text>()[4].text = "130";
			if (PlayerPrefs.GetInt("rec_4")<int.Parse(scrore.GetComponent<Text>().text)) 
			{
				PlayerPrefs.SetInt("rec_4",int.Parse(scrore.GetComponent<Text>().text));
				
			}
			PlayerPrefs.SetInt("best", PlayerPrefs.GetInt("best")+int.Parse(scrore.GetComponent<Text>().text));
			// Send score to gameCenter
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				GameCenter gameCenter = new GameCenter();
				if (gameCenter.IsUserAuthenticated())
				{
					gameCenter.ReportScore(PlayerPrefs.GetInt("best"));
				}
			}
		}	
		if (PlayerPrefs.GetInt("current_level")==5) {
			if ((PlayerPrefs.GetInt("level")==PlayerPrefs.GetInt("current_level"))&&(PlayerPrefs.GetInt("level")<10)) {
				if (int.Parse(scrore.GetComponent<Text>().text)>=115){ 
					PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level")+1);
					print ("wiiiin");
				}
			}
			fon.GetComponentsInChildren<Text>()[3].text = scrore.GetComponent<Text>().text;
			fon.GetComponentsInChildren<Text>()[4].text = "115";
			if (PlayerPrefs.GetInt("rec_5")<int.Parse(scrore.GetComponent<Text>().text)) 
			{
				PlayerPrefs.SetInt("rec_5",int.Parse(scrore.GetComponent<Text>().text));
				
			}
			PlayerPrefs.SetInt("best", PlayerPrefs.GetInt("best")+int.Parse(scrore.GetComponent<Text>().text));
			// Send score to gameCenter
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				GameCenter gameCenter = new GameCenter();
				if (gameCenter.IsUserAuthenticated())
				{
					gameCenter.ReportScore(PlayerPrefs.GetInt("best"));
				}
			}
		}	        
		if (PlayerPrefs.GetInt("current_level")==6) {
			if ((PlayerPrefs.GetInt("level")==PlayerPrefs.GetInt("current_level"))&&(PlayerPrefs.GetInt("level")<10)) {
				if (int.Parse(scrore.GetComponent<Text>().text)>=105){ 
					PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level")+1);
					print ("wiiiin");
				}
			}
			fon.GetComponentsInChildren<Text>()[3].text = scrore.GetComponent<Text>().text;
			fon.GetComponentsInChildren<Text>()[4].text = "105";
			if (PlayerPrefs.GetInt("rec_6")<int.Parse(scrore.GetComponent<Text>().text)) 
			{
				PlayerPrefs.SetInt("rec_6",int.Parse(scrore.GetComponent<Text>().text));
				
			}
			PlayerPrefs.SetInt("best", PlayerPrefs.GetInt("best")+int.Parse(scrore.GetComponent<Text>().text));
			// Send score to gameCenter
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				GameCenter gameCenter = new GameCenter();
				if (gameCenter.IsUserAuthenticated())
				{
					gameCenter.ReportScore(PlayerPrefs.GetInt("best"));
				}
			}
		}	   
		if (PlayerPrefs.GetInt("current_level")==7) {
			if ((PlayerPrefs.GetInt("level")==PlayerPrefs.GetInt("current_level"))&&(PlayerPrefs.GetInt("level")<10)) {
				if (int.Parse(scrore.GetComponent<Text>().text)>=175){ 
					PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level")+1);
					print ("wiiiin");
				}
			}
			fon.GetComponentsInChildren<Text>()[3].text = scrore.GetComponent<Text>().text;
			fon.GetComponentsInChildren<Text>()[4].text = "175";
			if (PlayerPrefs.GetInt("rec_7")<int.Parse(scrore.GetComponent<Text>().text)) 
			{
				PlayerPrefs.SetInt("rec_7",int.Parse(scrore.GetComponent<Text>().text));
				
			}
			PlayerPrefs.SetInt("best", PlayerPrefs.GetInt("best")+int.Parse(scrore.GetComponent<Text>().text));
			// Send score to gameCenter
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				GameCenter gameCenter = new GameCenter();
				if (gameCenter.IsUserAuthenticated())
				{
					gameCenter.ReportScore(PlayerPrefs.GetInt("best"));
				}
			}
		}	
		if (PlayerPrefs.GetInt("current_level")==8) {
			if ((PlayerPrefs.GetInt("level")==PlayerPrefs.GetInt("current_level"))&&(PlayerPrefs.GetInt("level")<10)) {
				if (int.Parse(scrore.GetComponent<Text>().text)>=135){ 
					PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level")+1);
					print ("wiiiin");
				}
			}
			fon.GetComponentsInChildren<Text>()[3].text = scrore.GetComponent<Text>().text;
			fon.GetComponentsInChildren<Text>()[4].text = "135";
			if (PlayerPrefs.GetInt("rec_8")<int.Parse(scrore.GetComponent<Text>().text)) 
			{
				PlayerPrefs.SetInt("rec_8",int.Parse(scrore.GetComponent<Text>().text));
				
			}
			PlayerPrefs.SetInt("best", PlayerPrefs.GetInt("best")+int.Parse(scrore.GetComponent<Text>().text));
			// Send score to gameCenter
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				GameCenter gameCenter = new GameCenter();
				if (gameCenter.IsUserAuthenticated())
				{
					gameCenter.ReportScore(PlayerPrefs.GetInt("best"));
				}
			}
		}	
		if (PlayerPrefs.GetInt("current_level")==9) {
			if ((PlayerPrefs.GetInt("level")==PlayerPrefs.GetInt("current_level"))&&(PlayerPrefs.GetInt("level")<10)) {
				// Passing level 9 sets level to 10. From then on the <10 checks stop every block
				// from raising it further.
				if (int.Parse(scrore.GetComponent<Text>().text)>=195){ 
					PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level")+1);
					print ("wiiiin");
				}
			}
			fon.GetComponentsInChildren<Text>()[3].text = scrore.GetComponent<Text>().text;
			fon.GetComponentsInChildren<Text>()[4].text = "195";
			if (PlayerPrefs.GetInt("rec_9")<int.Parse(scrore.GetComponent<Text>().text)) 
			{
				PlayerPrefs.SetInt("rec_9",int.Parse(scrore.GetComponent<Text>().text));
				
			}
			PlayerPrefs.SetInt("best", PlayerPrefs.GetInt("best")+int.Parse(scrore.GetComponent<Text>().text));
			// Send score to gameCenter
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				GameCenter gameCenter = new GameCenter();
				if (gameCenter.IsUserAuthenticated())
				{
					gameCenter.ReportScore(PlayerPrefs.GetInt("best"));
				}
			}
		}	
		// For level 10 the equality test needs level to be 10, which fails the <10 test. So no
		// score ever unlocks anything here, and the 9999 comparison never runs.
		if (PlayerPrefs.GetInt("current_level")==10) {
			if ((PlayerPrefs.GetInt("level")==PlayerPrefs.GetInt("current_level"))&&(PlayerPrefs.GetInt("level")<10)) {
				if (int.Parse(scrore.GetComponent<Text>().text)>=9999){ 
					PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level")+1);
					print ("wiiiin");
				}
			}
			fon.GetComponentsInChildren<Text>()[3].text = scrore.GetComponent<Text>().text;
			fon.GetComponentsInChildren<Text>()[4].text = "9999";
			// No rec_10 record exists; only the running total changes for this level.
			PlayerPrefs.SetInt("best", PlayerPrefs.GetInt("best")+int.Parse(scrore.GetComponent<Text>().text));
			// Send score to gameCenter
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				GameCenter gameCenter = new GameCenter();
				if (gameCenter.IsUserAuthenticated())
				{
					gameCenter.ReportScore(PlayerPrefs.GetInt("best"));
				}
			}
		}	
	}
	
	/// <summary>
	/// Unused per-frame hook; all results are handled once in Start.
	/// </summary>
	void Update () { 
	}
}
