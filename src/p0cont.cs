/*
 * Serves the dish for customer slot 0. Another script sets PlayerPrefs "p0cont" to 1 and puts the
 * dish index in "t_h". Update then spawns a plate showing that dish, stores its coin value, clears
 * the ingredients and resets both keys. In state 1 it waits for the plate's Animation to start and
 * finish, then Eat triggers the customer animation (state 2). Once the "potreb0" animator has
 * entered and left "king", DestroyPlate counts a happy customer, drops a coin, checks the
 * remaining demand, and sets zadacha0 to 0 so that CustomerRequest ends the request.
 */
using UnityEngine;
using UnityEngine.UI;

public class p0cont : MonoBehaviour {
	public GameObject tarelkaPrefab;
	public GameObject bg;
	public GameObject cont;
	private int state;
	private bool wait;
	private bool wait2;
	private GameObject tarelka;
	private int monet;
	public GameObject monetkaPrefab;
	public GameObject monetkaPull;
	public int AllServed;
	public GameObject win;
	public GameObject lose;
	public GameObject CustomerManager;

	
	// Use this for initialization
	void Start () 
	{
		// Clears any leftover handshake flag so that no plate spawns as soon as the scene starts.
		PlayerPrefs.SetInt ("p0cont", 0);
		cont = GameObject.Find("allPotrebitelControl");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(state == 1)
		{
			if(tarelka.GetComponent<Animation>().isPlaying)
			{
				wait = true;
			}
		}
		if(state == 1)
		{
			if(!tarelka.GetComponent<Animation>().isPlaying)
			{
				if(wait == true)
				{
					Eat();
					wait = false;
				}
			}
		}
		if(state == 2)
		{
			if(GameObject.Find("potreb" + 0).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("king"))
			{
				wait2 = true;
			}
		}
		
		if(state == 2)
		{
			if(wait2 == true)
			{
				if(!GameObject.Find("potreb" + 0).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("king"))
				{
					DestroyPlate ();
					wait2 = false;
				}
			}
		}

		if(PlayerPrefs.GetInt("p0cont") == 1)
		{
			// If p0cont is 1 but t_h is 0, nothing spawns and the flag stays set until a dish
			// index arrives.
			if(PlayerPrefs.GetInt("t_h") > 0)
			{
				GameObject a =  Instantiate (tarelkaPrefab) as GameObject;  
				a.GetComponent<RectTransform>().SetParent(bg.transform);
				a.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,0);  
				a.transform.localScale = new Vector3 (1,1,1);
				a.name = "tarelka" + 0;
				a.GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Pincake/" + PlayerPrefs.GetInt("t_h"));
				tarelka = a;
				// Must run before t_h is reset below, because fil reads that key.
				monet = fil ();
				GameObject ingPull = GameObject.Find("ingPull");
				// Destroys objects named ing0 up to one less than ingPull's child count, so it
				// relies on the children being named by index.
				for(int i = 0; i < ingPull.transform.childCount; i++)
				{
					Destroy(GameObject.Find("ing"+i));
				}
				clearIng();
				PlayerPrefs.SetInt("t_h",0);
				PlayerPrefs.SetInt("p0cont", 0);
				cont.GetComponent<allPotrebitelControl>().priority0 = 0;
				// Clearing tovar0 also lets CustomerRequest hide doom0 when no demand remains.
				cont.GetComponent<allPotrebitelControl>().tovar0 = 0;
				MoveController.showMe(a);
				sound.instance.play(sound.Effect.right);
				state = 1;
			}
		}
	}
	/// <summary>
	/// Coin value for dish indices 1 to 12, for example 9 gives 10; any other index gives 0.
	/// </summary>
	int fil()
	{
		if(PlayerPrefs.GetInt("t_h") == 1)
		{
			return 5;
		}
		if(PlayerPrefs.GetInt("t_h") == 2)
		{
			return 8;
		}
		if(PlayerPrefs.GetInt("t_h") == 3)
		{
			return 8;
		}
		if(PlayerPrefs.GetInt("t_h") == 4)
		{
			return 8;
		}
		if(PlayerPrefs.GetInt("t_h") == 5)
		{
			return 6;
		}
		if(PlayerPrefs.GetInt("t_h") == 6)
		{
			return 8;
		}
		if(PlayerPrefs.GetInt("t_h") == 7)
		{
			return 6;
		}
		if(PlayerPrefs.GetInt("t_h") == 8)
		{
			return 6;
		}
		if(PlayerPrefs.GetInt("t_h") == 9)
		{
			return 10;
		}
		if(PlayerPrefs.GetInt("t_h") == 10)
		{
			return 6;
		}
		if(PlayerPrefs.GetInt("t_h") == 11)
		{
			return 6;
		}
		if(PlayerPrefs.GetInt("t_h") == 12)
		{
			return 11;
		}
		return 0;
	}
	public void Eat()
	{
		GameObject.Find("potreb" + 0).GetComponent<Animator>().SetTrigger("index_anim");
		sound.instance.play(sound.Effect.e2);
		state = 2;
	}
	public void DestroyPlate()
	{
		Destroy(tarelka);
		GameObject happy = GameObject.Find("happy");
		happy.GetComponent<Text>().text = (int.Parse(happy.GetComponent<Text>().text) + 1).ToString();
		// Uses the coin value stored when the plate spawned, since t_h has been cleared by now.
		this.monetka ();
		check ();
		// check only ever sets AllServed to 1 and nothing here resets it, so once every demand is
		// served the flag stays set.
		if(AllServed == 1)
		{
			CustomerManager.GetComponent<potrebControl>().pot0 = 1;
		}
		cont.GetComponent<allPotrebitelControl>().zadacha0 = 0;
	}
	public void monetka()
	{
		GameObject a =  Instantiate (monetkaPrefab) as GameObject;  
		a.GetComponent<RectTransform>().SetParent(monetkaPull.transform);
		a.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1700,0);  
		a.transform.localScale = new Vector3 (1,1,1);
		// monetka.click adds this value to "filochki" and to the score1 text.
		a.GetComponent<monetka>().CoinValue = monet;
	}
	private void clearIng()                               //Очистка ингредиентов
	{
		GameObject.Find("IngrigientControls").GetComponent<IngridientControls>().IngredientsAdded = 0;
		// Zeroes the fifteen ingredient keys i1 to i15 together with the added-ingredients
		// counter.
		PlayerPrefs.SetInt("i1", 0);
		PlayerPrefs.SetInt("i2", 0);
		PlayerPrefs.SetInt("i3", 0);
		PlayerPrefs.SetInt("i4", 0);
		PlayerPrefs.SetInt("i5", 0);
		PlayerPrefs.SetInt("i6", 0);
		PlayerPrefs.SetInt("i7", 0);
		PlayerPrefs.SetInt("i8", 0);
		PlayerPrefs.SetInt("i9", 0);
		PlayerPrefs.SetInt("i10", 0);
		PlayerPrefs.SetInt("i11", 0);
		PlayerPrefs.SetInt("i12", 0);
		PlayerPrefs.SetInt("i13", 0);
		PlayerPrefs.SetInt("i14", 0);
		PlayerPrefs.SetInt("i15", 0);
	}

	/// <summary>
	/// Uses the same rule as genHav's count: entries from index 1 that are not zero. A count of
	/// zero means no demand is left.
	/// </summary>
	public void check()
	{
		int n =0;
		for(int i = 1; i < CustomerManager.GetComponent<potrebControl>().potreb.Count;i++)
		{
			if(CustomerManager.GetComponent<potrebControl>().potreb[i] != 0)
			{
				n++;
			}
		}
		if(n == 0)
		{
			AllServed = 1;
		}
	}





}
