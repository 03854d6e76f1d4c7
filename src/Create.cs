/*
 * Turns the ingredients currently placed into a recipe number, then gives it to a waiting customer
 * slot or throws it away. click compares the per-ingredient counts kept in PlayerPrefs keys i1 to
 * i15, together with the child count of ingPull, against twelve fixed combinations and stores the
 * match in t_h. It then asks allPotrebitelControl which present potreb slot wants that number with
 * the highest priority, and marks that slot. If no slot wants it, click spawns a plate, clears the
 * ingredients and slides the plate away through MoveController. Start must run first so that cont
 * is set and t_h starts at 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class Create : MonoBehaviour
{
	/// <summary>
	/// Gate for the customer search in click; any recipe match sets it to 1.
	/// </summary>
	public int RecipeMatched;
	public GameObject tarelkaPrefab;
	public GameObject Background;
	public GameObject cont;
	// Use this for initialization
	void Start ()
	{
			cont=GameObject.Find("allPotrebitelControl");
			// t_h holds the recipe number, where 0 means none; both branches after the customer
			// search require it to be above 0.
			PlayerPrefs.SetInt("t_h",0);
	}

	public void click()
	{
			// Each check needs every listed flag to equal exactly 1 and ingPull to hold exactly as
			// many children as listed ingredients, so a doubled or extra ingredient fails it. For
			// example, i1=1, i14=1 and two children give t_h=1. The checks run in order, so if
			// several held, the last one's number would stay in t_h.
			if(PlayerPrefs.GetInt("i1")==1&&PlayerPrefs.GetInt("i14")==1&&GameObject.Find("ingPull").transform.childCount==2)
			{
					RecipeMatched=1;
					PlayerPrefs.SetInt("t_h",1);
			}
			if(PlayerPrefs.GetInt("i1")==1&&PlayerPrefs.GetInt("i3")==1&&PlayerPrefs.GetInt("i9")==1&&GameObject.Find("ingPull").transform.childCount==3)
			{
					RecipeMatched=1;
					PlayerPrefs.SetInt("t_h",2);
			}
			if(PlayerPrefs.GetInt("i1")==1&&PlayerPrefs.GetInt("i4")==1&&PlayerPrefs.GetInt("i13")==1&&GameObject.Find("ingPull").transform.childCount==3)
			{
					RecipeMatched=1;
					PlayerPrefs.SetInt("t_h",3);
			}
			if(PlayerPrefs.GetInt("i1")==1&&PlayerPrefs.GetInt("i9")==1&&PlayerPrefs.GetInt("i10")==1&&GameObject.Find("ingPull").transform.childCount==3)
			{
					RecipeMatched=1;
					PlayerPrefs.SetInt("t_h",4);
			}
			if(PlayerPrefs.GetInt("i1")==1&&PlayerPrefs.GetInt("i9")==1&&PlayerPrefs.GetInt("i11")==1&&GameObject.Find("ingPull").transform.childCount==3)
			{
					RecipeMatched=1;
					PlayerPrefs.SetInt("t_h",5);
			}
			if(PlayerPrefs.GetInt("i1")==1&&PlayerPrefs.GetInt("i2")==1&&PlayerPrefs.GetInt("i4")==1&&PlayerPrefs.GetInt("i13")==1&&GameObject.Find("ingPull").transform.childCount==4)
			{
					RecipeMatched=1;
					PlayerPrefs.SetInt("t_h",6);
			}
			if(PlayerPrefs.GetInt("i1")==1&&PlayerPrefs.GetInt("i7")==1&&PlayerPrefs.GetInt("i15")==1&&GameObject.Find("ingPull").transform.childCount==3)
			{
					RecipeMatched=1;
					PlayerPrefs.SetInt("t_h",7);
			}
			if(PlayerPrefs.GetInt("i1")==1&&PlayerPrefs.GetInt("i5")==1&&PlayerPrefs.GetInt("i14")==1&&GameObject.Find("ingPull").transform.childCount==3)
			{
					RecipeMatched=1;
					PlayerPrefs.SetInt("t_h",8);
			}
			if(PlayerPrefs.GetInt("i1")==1&&PlayerPrefs.GetInt("i12")==1&&GameObject.Find("ingPull").transform.childCount==2)
			{
					RecipeMatched=1;
					PlayerPrefs.SetInt("t_h",9);
			}
			if(PlayerPrefs.GetInt("i1")==1&&PlayerPrefs.GetInt("i6")==1&&PlayerPrefs.GetInt("i14")==1&&GameObject.Find("ingPull").transform.childCount==3)
			{
					RecipeMatched=1;
					PlayerPrefs.SetInt("t_h",10);
			}
			if(PlayerPrefs.GetInt("i1")==1&&PlayerPrefs.GetInt("i8")==1&&PlayerPrefs.GetInt("i15")==1&&GameObject.Find("ingPull").transform.childCount==3)
			{
					RecipeMatched=1;
					PlayerPrefs.SetInt("t_h",11);
			}
			if(PlayerPrefs.GetInt("i1")==1&&PlayerPrefs.GetInt("i12")==1&&PlayerPrefs.GetInt("i13")==1&&GameObject.Find("ingPull").transform.childCount==3)
			{
					RecipeMatched=1;
					PlayerPrefs.SetInt("t_h",12);
			}
			// nomer is the chosen slot index, priority is the best priority seen so far, and fl2
			// becomes 1 once some slot wants t_h. Because priority starts at 0, a slot whose
			// priority is 0 or less is never picked.
			int nomer=0;
			int priority=0;
			int fl2=0;
			if(RecipeMatched==1)
			{
					for(int i=0;i<6;i++)
					{
							// Find returns the object named potreb+i, so only the block for that
							// same index can match. The comparison is strict, so on equal
							// priorities the lower index wins. If potreb1 and potreb4 both want 3
							// with priorities 2 and 5, nomer ends as 4; with priorities 5 and 5 it
							// ends as 1.
							if(GameObject.Find("potreb"+i))
							{
									if(GameObject.Find("potreb"+i).name=="potreb0" && PlayerPrefs.GetInt("t_h")==cont.GetComponent<allPotrebitelControl>().tovar0 && priority<cont.GetComponent<allPotrebitelControl>().priority0)
									{
											priority=cont.GetComponent<allPotrebitelControl>().priority0;
											nomer=i;
											fl2=1;
									}
									if(GameObject.Find("potreb"+i).name=="potreb1" && PlayerPrefs.GetInt("t_h")==cont.GetComponent<allPotrebitelControl>().tovar1 && priority<cont.GetComponent<allPotrebitelControl>().priority1)
									{
											priority=cont.GetComponent<allPotrebitelControl>().priority1;
											nomer=i;
											fl2=1;
									}
									if(GameObject.Find("potreb"+i).name=="potreb2" && PlayerPrefs.GetInt("t_h")==cont.GetComponent<allPotrebitelControl>().tovar2 && priority<cont.GetComponent<allPotrebitelControl>().priority2)
									{
											priority=cont.GetComponent<allPotrebitelControl>().priority2;
											nomer=i;
											fl2=1;
									}
									if(GameObject.Find("potreb"+i).name=="potreb3" && PlayerPrefs.GetInt("t_h")==cont.GetComponent<allPotrebitelControl>().tovar3 && priority<cont.GetComponent<allPotrebitelControl>().priority3)
									{
											priority=cont.GetComponent<allPotrebitelControl>().priority3;
											nomer=i;
											fl2=1;
									}
									if(GameObject.Find("potreb"+i).name=="potreb4" && PlayerPrefs.GetInt("t_h")==cont.GetComponent<allPotrebitelControl>().tovar4 && priority<cont.GetComponent<allPotrebitelControl>().priority4)
									{
											priority=cont.GetComponent<allPotrebitelControl>().priority4;
											nomer=i;
											fl2=1;
									}
									if(GameObject.Find("potreb"+i).name=="potreb5" && PlayerPrefs.GetInt("t_h")==cont.GetComponent<allPotrebitelControl>().tovar5 && priority<cont.GetComponent<allPotrebitelControl>().priority5)
									{
											priority=cont.GetComponent<allPotrebitelControl>().priority5;
											nomer=i;
											fl2=1;
									}
							}
					}
			}
			if(fl2==1&&PlayerPrefs.GetInt("t_h")>0)
			{
					// Marks the chosen slot in PlayerPrefs as p{nomer}cont and sets that slot's
					// zadacha field to 3; t_h is left as it is on this path.
					PlayerPrefs.SetInt("p"+nomer+"cont",1);
					if(nomer==0)
					{
							cont.GetComponent<allPotrebitelControl>().zadacha0=3;
					}
					if(nomer==1)
					{
							cont.GetComponent<allPotrebitelControl>().zadacha1=3;
					}
					if(nomer==2)
					{
							cont.GetComponent<allPotrebitelControl>().zadacha2=3;
					}
					if(nomer==3)
					{
							cont.GetComponent<allPotrebitelControl>().zadacha3=3;
					}
					if(nomer==4)
					{
							cont.GetComponent<allPotrebitelControl>().zadacha4=3;
					}
					if(nomer==5)
					{
							cont.GetComponent<allPotrebitelControl>().zadacha5=3;
					}
			}
			print("p0count="+PlayerPrefs.GetInt("p0cont")+"p1count="+PlayerPrefs.GetInt("p1cont")+"p2count="+PlayerPrefs.GetInt("p2cont")+"p3count="+PlayerPrefs.GetInt("p3cont")+"p4count="+PlayerPrefs.GetInt("p4cont")+"p5count="+PlayerPrefs.GetInt("p5cont"));
			// No slot wants the finished recipe, so a plate showing sprite Pincake/{t_h} is
			// spawned and the placed ingredients are discarded.
			if(fl2==0 && PlayerPrefs.GetInt("t_h")>0)
			{
					GameObject tarelka_rand=Instantiate(tarelkaPrefab)as GameObject;
					tarelka_rand.GetComponent<RectTransform>().SetParent(Background.transform);
					tarelka_rand.GetComponent<RectTransform>().anchoredPosition=new Vector2(0,0);
					tarelka_rand.transform.localScale=new Vector3(1,1,1);
					tarelka_rand.name="tarelka_rand";
					// Index 1 skips the first Image returned, which is the root object's own Image
					// when it has one; t_h is read here before it is reset on the next line.
					tarelka_rand.GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Pincake/"+PlayerPrefs.GetInt("t_h"));
					PlayerPrefs.SetInt("t_h",0);
					GameObject.Find("IngrigientControls").GetComponent<IngridientControls>().IngredientsAdded=0;
					// Destroy takes effect at the end of the frame, so childCount does not shrink
					// inside this loop. The ingredients are found by the names ing0 to ing{n-1}
					// that IngridientControls.click gives them.
					for(int i=0;i<GameObject.Find("ingPull").transform.childCount;i++)
					{
							Destroy(GameObject.Find("ing"+i));
					}
					clearIng();
					// showMe picks the offset by the name tarelka_rand set above and slides the
					// plate 2500 units left.
					MoveController.showMe(tarelka_rand);
					sound.instance.play(sound.Effect.wrong);
			}
	}
	/// <summary>
	/// Zeroes the counter that names new ingredients and all fifteen flags, so the next ingredient
	/// click starts a fresh set.
	/// </summary>
	void clearIng()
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
	}
	// Update is called once per frame
	void Update ()
	{
	}
}
