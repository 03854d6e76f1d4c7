/*
 * Keeps per-ingredient stock and prices and places ingredients into the scene. click spends one
 * unit of stock: it lowers the Text{index} label, spawns an ing{n} copy of ingr under Background
 * at a random spot, and adds 1 to PlayerPrefs i{index}, which Create reads. pokupka buys ten units
 * for ceni[index] filochki. Start clears the i1 to i15 flags, and those are the only flags the
 * resets cover.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class IngridientControls : MonoBehaviour
{
	public List<int> ingri;
	public List<int> ceni;
	public GameObject ingr;
	public GameObject Background;
	public int IngredientsAdded;
	// Use this for initialization
	void Start ()
	{
			PlayerPrefs.SetInt("i1",0);
			PlayerPrefs.SetInt("i2",0);
			PlayerPrefs.SetInt("i3",0);
			PlayerPrefs.SetInt("i4",0);
			PlayerPrefs.SetInt("i5",0);
			PlayerPrefs.SetInt("i6",0);
			PlayerPrefs.SetInt("i7",0);
			PlayerPrefs.SetInt("i8",0);
			PlayerPrefs.SetInt("i9",0);
			PlayerPrefs.SetInt("i10",0);
			PlayerPrefs.SetInt("i11",0);
			PlayerPrefs.SetInt("i12",0);
			PlayerPrefs.SetInt("i13",0);
			PlayerPrefs.SetInt("i14",0);
			PlayerPrefs.SetInt("i15",0);
	}

	// Update is called once per frame
	void Update ()
	{

	}

	public void click(int index)
	{
			// Stock and prices are read from the object named IngrigientControls, which need not
			// be this instance. The Text label must hold an integer for int.Parse, and it is kept
			// in step with ingri[index].
			if(GameObject.Find("IngrigientControls").GetComponent<IngridientControls>().ingri[index]!=0)
			{
					Text tex=GameObject.Find("Text"+index).GetComponent<Text>();
					tex.text=(int.Parse(GameObject.Find("Text"+index).GetComponent<Text>().text)-1).ToString();
					GameObject newIngredient=Instantiate(ingr)as GameObject;
					// Names run ing0, ing1 and so on from IngredientsAdded. Create and cancel find
					// the copies by these names, and Create resets the counter to 0 when it
					// empties the pull.
					newIngredient.name="ing"+IngredientsAdded;
					newIngredient.GetComponent<ing_info>().ind=index;
					newIngredient.GetComponent<RectTransform>().SetParent(Background.transform);
					// Random.Range with ints excludes the upper bound, so x lies in -181..178 and
					// y in -48..47.
					newIngredient.GetComponent<RectTransform>().anchoredPosition=new Vector2(UnityEngine.Random.Range(-181,179),UnityEngine.Random.Range(-48,48));
					newIngredient.transform.localScale=new Vector3(1,1,1);
					IngredientsAdded++;
					newIngredient.GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("Ingridients/"+index);
					GameObject.Find("IngrigientControls").GetComponent<IngridientControls>().ingri[index]--;
					PlayerPrefs.SetInt("i"+index,PlayerPrefs.GetInt("i"+index)+1);
			}
	}

	public void pokupka(int index)
	{
			// The coins must reach the price.
			if(PlayerPrefs.GetInt("filochki")>=GameObject.Find("IngrigientControls").GetComponent<IngridientControls>().ceni[index])
			{
					PlayerPrefs.SetInt("filochki",PlayerPrefs.GetInt("filochki")-GameObject.Find("IngrigientControls").GetComponent<IngridientControls>().ceni[index]);
					GameObject.Find("IngrigientControls").GetComponent<IngridientControls>().ingri[index]+=10;
					GameObject.Find("filochki").GetComponent<Text>().text=PlayerPrefs.GetInt("filochki").ToString();
					GameObject.Find("Text"+index).GetComponent<Text>().text=(int.Parse(GameObject.Find("Text"+index).GetComponent<Text>().text)+10).ToString();
			}
	}
}
