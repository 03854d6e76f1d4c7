/*
 * Runs one customer slot: it picks a requested item from the shared demand counts, shows it, and
 * counts down a patience timer that raises an urgency value and fills an icon row until the
 * request is served or runs out. The shared allPotrebitelControl component carries the state.
 * zadacha0 is 1 while a request is active, and it drops to 0 when p0cont serves it or when the
 * timer expires here. tovar0 holds the requested item index, and priority0 holds the urgency. When
 * zadacha0 reaches 0, Update plays the leaving animation and calls clear. Once the "doom_obr"
 * animator state has been entered and left, it calls genHav for the next request.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomerRequest : MonoBehaviour {
	/// <summary>
	/// Item index chosen by genHav and copied into tovar0; it is reset to 0 after display, which
	/// genHav's restart test relies on.
	/// </summary>
	public int potreb;
	public int prioriti;
	public GameObject potCont;
	public GameObject doom;
	public GameObject cont;
	/// <summary>
	/// Patience in seconds; clear resets it to 37, and the thresholds in Update start at 30.
	/// </summary>
	public double myTime;
	public GameObject IconLayer1;
	public GameObject IconLayer2;
	public GameObject IconLayer3;
	public GameObject IconLayer4;
	public GameObject IconLayer5;
	public GameObject IconLayer6;
	/// <summary>
	/// Becomes true once the animator has entered "doom_obr" while state is 2, so genHav waits for
	/// that state to be left rather than firing before it starts.
	/// </summary>
	private bool waitingorhavchik; 
	/// <summary>
	/// 1 after genHav shows a request, 2 once the request has ended and the leaving animation runs.
	/// </summary>
	public int state;
	/// <summary>
	/// genHav sets this to 0 when no demand is left; Update then hides doom0 once tovar0 is 0 and
	/// sets it back to 1.
	/// </summary>
	private int nn = 1;
	
	// Use this for initialization
	void Start () {
		// Must be found before clear, which writes through it.
		cont = GameObject.Find("allPotrebitelControl");
		clear();
		genHav ();
	}
	public void clear()
	{
		IconLayer1.GetComponent<Image>().enabled = false;
		IconLayer2.GetComponent<Image>().enabled = false;
		IconLayer3.GetComponent<Image>().enabled = false;
		IconLayer4.GetComponent<Image>().enabled = false;
		IconLayer5.GetComponent<Image>().enabled = false;
		IconLayer6.GetComponent<Image>().enabled = false;
		// Index 1 counts this object's own Image, if it has one, so it depends on hierarchy order.
		GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_King_Face1");
		cont.GetComponent<allPotrebitelControl>().tovar0 = 0;
		cont.GetComponent<allPotrebitelControl>().priority0 = 0;
		// Using 3 rather than 0 makes sure Update's zadacha0 == 0 branch runs once instead of
		// calling clear every frame; genHav later sets it to 1.
		cont.GetComponent<allPotrebitelControl>().zadacha0 = 3;
		myTime = 37;
	}
	
	// Update is called once per frame
	void Update () {
		if(nn == 0)
		{
			if(cont.GetComponent<allPotrebitelControl>().tovar0 == 0)
			{
				GameObject doom0 = GameObject.Find("doom0");
				doom0.SetActive(false);
				nn = 1;
			}
		}
		if(state == 2)
		{
			if(doom.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("doom_obr"))
			{
				waitingorhavchik = true;
			}
		}
		if(waitingorhavchik == true && state == 2)
		{
			if(!doom.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("doom_obr"))
			{
				genHav();
				waitingorhavchik = false;
			}
		}
		if(cont.GetComponent<allPotrebitelControl>().zadacha0 == 0)
		{
			doom.GetComponent<Animator>().SetInteger("index",2);
			state = 2;
			clear();
		}
		// The blocks below do not exclude one another, so later ones override earlier ones within
		// a frame. With myTime at 12, the <30, <25, <20 and <15 blocks all run, which leaves four
		// icons, face 2 and priority 5. Above 30, no block runs and priority stays at 1 from
		// genHav.
		if(cont.GetComponent<allPotrebitelControl>().zadacha0 == 1)
		{
			if(myTime > 0)
			{
				myTime -=Time.deltaTime;
			}
			if(myTime < 30)
			{
				IconLayer1.GetComponent<Image>().enabled = true;
				IconLayer2.GetComponent<Image>().enabled = false;
				IconLayer3.GetComponent<Image>().enabled = false;
				IconLayer4.GetComponent<Image>().enabled = false;
				IconLayer5.GetComponent<Image>().enabled = false;
				IconLayer6.GetComponent<Image>().enabled = false;
				cont.GetComponent<allPotrebitelControl>().priority0 = 2;
				GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_King_Face1");
			}
			if(myTime < 25)
			{
				IconLayer1.GetComponent<Image>().enabled = true;
				IconLayer2.GetComponent<Image>().enabled = true;
				IconLayer3.GetComponent<Image>().enabled = false;
				IconLayer4.GetComponent<Image>().enabled = false;
				IconLayer5.GetComponent<Image>().enabled = false;
				IconLayer6.GetComponent<Image>().enabled = false;
				cont.GetComponent<allPotrebitelControl>().priority0 = 3;
				GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_King_Face1");
			}
			if(myTime < 20)
			{
				GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_King_Face2");
				IconLayer1.GetComponent<Image>().enabled = true;
				IconLayer2.GetComponent<Image>().enabled = true;
				IconLayer3.GetComponent<Image>().enabled = true;
				IconLayer4.GetComponent<Image>().enabled = false;
				IconLayer5.GetComponent<Image>().enabled = false;
				IconLayer6.GetComponent<Image>().enabled = false;
				cont.GetComponent<allPotrebitelControl>().priority0 = 4;
			}
			if(myTime < 15)
			{
				IconLayer1.GetComponent<Image>().enabled = true;
				IconLayer2.GetComponent<Image>().enabled = true;
				IconLayer3.GetComponent<Image>().enabled = true;
				IconLayer4.GetComponent<Image>().enabled = true;
				IconLayer5.GetComponent<Image>().enabled = false;
				IconLayer6.GetComponent<Image>().enabled = false;
				cont.GetComponent<allPotrebitelControl>().priority0 = 5;
				GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_King_Face2");
			}
			if(myTime < 10)
			{
				GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_King_Face3");
				IconLayer1.GetComponent<Image>().enabled = true;
				IconLayer2.GetComponent<Image>().enabled = true;
				IconLayer3.GetComponent<Image>().enabled = true;
				IconLayer4.GetComponent<Image>().enabled = true;
				IconLayer5.GetComponent<Image>().enabled = true;
				IconLayer6.GetComponent<Image>().enabled = false;
				cont.GetComponent<allPotrebitelControl>().priority0 = 6;
			}
			if(myTime < 5)
			{
				IconLayer1.GetComponent<Image>().enabled = true;
				IconLayer2.GetComponent<Image>().enabled = true;
				IconLayer3.GetComponent<Image>().enabled = true;
				IconLayer4.GetComponent<Image>().enabled = true;
				IconLayer5.GetComponent<Image>().enabled = true;
				IconLayer6.GetComponent<Image>().enabled = true;
				cont.GetComponent<allPotrebitelControl>().priority0 = 7;
				GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_King_Face3");
			}
			// The decrement stops at zero, so this is reached when the last frame's deltaTime
			// pushes myTime below 0. It counts an unhappy customer, and setting zadacha0 to 0
			// triggers the leaving branch on the next frame.
			if(myTime < 0)
			{
				GameObject no_happy = GameObject.Find("no_happy");
				no_happy.GetComponent<Text>().text = (int.Parse(no_happy.GetComponent<Text>().text) + 1).ToString();
				cont.GetComponent<allPotrebitelControl>().priority0 = 0;
				cont.GetComponent<allPotrebitelControl>().zadacha0 = 0;
			}


		}
	}
	/// <summary>
	/// Counts the item types that still have demand, skipping index 0, then scans types 1 to 12
	/// with a coin flip for each type. For example, with stock in types 2, 5 and 9: type 2 flips 1
	/// and is skipped, then type 5 flips 0 and is taken and decremented. The flip is skipped when
	/// only one type remains or at type 12, so a stocked type 12 is always taken. The list needs at
	/// least 13 entries.
	/// </summary>
	public void genHav()
	{
		int a = 0;
		int nop = 0;
		for(int i = 1; i < potCont.GetComponent<potrebControl>().potreb.Count;i++)
		{
			if(potCont.GetComponent<potrebControl>().potreb[i] != 0)
			{
				nop++;
			}
		}
		// With no demand left, no request is generated, and nn hands control to Update's doom0
		// branch.
		if(nop == 0)
		{
			nn = 0;
		}
		if (nop != 0) 
		{

			for(int i=1;i<13;i++)
			{
				if(nop == 1 || i == 12)
				{
					a = 0;
				}
				else{
					a = Random.Range(0,2);
				}
				if (potCont.GetComponent<potrebControl>().potreb[i] > 0) 
				{
					
					if(a != 1)
					{
						potreb = i;
						cont.GetComponent<allPotrebitelControl>().tovar0 = potreb;
						potCont.GetComponent<potrebControl>().potreb[i]--;
						break;
					}
				} 
				else
				{
					// If type 12 is reached without a pick, the scan restarts from type 1, since i
					// is incremented after being set to 0.
					if(i==12)
					{
						if(potreb == 0)
						{
							i=0;
						}
					}
				}
			}

			print("potreb 0 = " + potreb);
			doom.SetActive(true);
			doom.GetComponent<Animator>().SetInteger("index",1);
			state = 1;
			GameObject p0 = GameObject.Find("potreb0");
			// The fourth Image under "potreb0" shows the sprite loaded from Resources at
			// "Pincake/" plus the item index.
			p0.GetComponentsInChildren<Image>()[3].overrideSprite = Resources.Load<Sprite>("Pincake/" + potreb.ToString());
			potreb = 0;
			// Starts the countdown in Update with urgency 1.
			cont.GetComponent<allPotrebitelControl>().zadacha0 = 1;
			cont.GetComponent<allPotrebitelControl>().priority0 = 1;

		}
		nop = 0;
	}

}
