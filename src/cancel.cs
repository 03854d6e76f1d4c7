/*
 * Undoes the current ingredient set. It resets IngredientsAdded and the flags i1 to i15, then
 * returns each placed ingredient to the stock list on ingCont and to its Text label before
 * destroying it.
 */
using UnityEngine;
using UnityEngine.UI;

public class cancel : MonoBehaviour
{
	public GameObject ingCont;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	public void click()
	{
			GameObject.Find("IngrigientControls").GetComponent<IngridientControls>().IngredientsAdded=0;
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
			// Destroy is deferred to the end of the frame, so childCount stays fixed during this
			// loop. Each ing{i} is found by name, which works only while the names run from ing0
			// without gaps.
			for(int i=0;i<GameObject.Find("ingPull").transform.childCount;i++)
			{
					int a=GameObject.Find("ing"+i).GetComponent<ing_info>().ind;
					ingCont.GetComponent<IngridientControls>().ingri[a]++;
					Text tex=GameObject.Find("Text"+a).GetComponent<Text>();
					tex.text=(int.Parse(GameObject.Find("Text"+a).GetComponent<Text>().text)+1).ToString();
					Destroy(GameObject.Find("ing"+i));
			}
	}
}
