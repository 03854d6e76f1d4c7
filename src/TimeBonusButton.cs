using UnityEngine;

public class TimeBonusButton : MonoBehaviour {

	/// <summary>
	/// Points at the highest remaining "bobs" icon, 3, and counts down on each use.
	/// </summary>
	public int index=3;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	/// <summary>
	/// Adds 10 seconds to every customer present. Each slot uses its own component type, so a
	/// slot's object must carry that type.
	/// </summary>
	public void click()
	{
		if(GameObject.Find("potreb0"))
		{
						GameObject.Find("potreb0").GetComponent<CustomerRequest>().myTime+=10;
		}
		if(GameObject.Find("potreb1"))
		{
						GameObject.Find("potreb1").GetComponent<KingCustomer>().myTime+=10;
		}
		if(GameObject.Find("potreb2"))
		{
						GameObject.Find("potreb2").GetComponent<PrincessCustomer>().myTime+=10;
		}
		if(GameObject.Find("potreb3"))
		{
						GameObject.Find("potreb3").GetComponent<CustomerThreeOrder>().myTime+=10;
		}
		if(GameObject.Find("potreb4"))
		{
						GameObject.Find("potreb4").GetComponent<KnightCustomerScreen>().myTime+=10;
		}
		if(GameObject.Find("potreb5"))
		{
						GameObject.Find("potreb5").GetComponent<p5>().myTime+=10;
		}
		// Once bobs0 is hidden, index is negative and there is no icon left to hide.
		if(index>=0)
		{
			GameObject.Find("bobs"+index).SetActive(false);
			index--;
		}
	}
}
