/*
 * Serves the third customer slot once a dish is ready. When the PlayerPrefs key p3cont is 1 and
 * t_h holds an item index, it spawns a plate showing that item, clears ingredient state and stores
 * the coin value. Update then advances through state: eat starts potreb3's eating trigger once the
 * plate animation ends, and CompleteServing runs once potreb3 has entered and left king.
 * CompleteServing pays out and sets zadacha3 to 0, which CustomerThreeOrder's Update reads as the
 * signal to play the exit and draw the next order.
 */
using UnityEngine;
using UnityEngine.UI;
public class p3cont : MonoBehaviour
{
    public GameObject tarelkaPrefab;
    public GameObject BackgroundObject;
    public GameObject cont;
    int state;// 0-нет тарелки 1-есть тарелка 2-отправка съеденного
    /// <summary>
    /// wait is set while the plate animation plays, and wait2 while potreb3 is in king. Each step
    /// therefore fires only after its animation has both started and stopped.
    /// </summary>
    bool wait, wait2;
    GameObject tarelka;
    /// <summary>
    /// Coin value for the plate being served, set by fil from t_h before t_h is cleared.
    /// </summary>
    int monet;
    public GameObject monetkaPrefab;
    public GameObject monetkaPull;

    public int AllServed;//победа или провал
    public GameObject win, lose;
    public GameObject CustomerControlObject;
    // Use this for initialization
    void Start()
    {
        // Clears a stale p3cont flag so no plate is spawned on the first frame from an earlier
        // run's value.
        PlayerPrefs.SetInt("p3cont", 0);
        cont = GameObject.Find("allPotrebitelControl");
    }

    void Update()
    {
        if (state == 1 && tarelka.GetComponent<Animation>().isPlaying)
        {
            wait = true;
        }
        if (state == 1 && !tarelka.GetComponent<Animation>().isPlaying && wait)
        {
            eat();
            wait = false;
        }
        if (state == 2)
        {
            if (GameObject.Find("potreb" + 3).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("king"))
            {
                wait2 = true;
            }
        }
        if (state == 2 && wait2)
        {
            if (!GameObject.Find("potreb" + 3).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("king"))
            {
                CompleteServing();
                wait2 = false;
            }
        }
        // p3cont and t_h are both reset inside this block, so it spawns one plate per dish.
        if (PlayerPrefs.GetInt("p3cont") == 1 && PlayerPrefs.GetInt("t_h") > 0)
        {
            var plate = Instantiate(tarelkaPrefab) as GameObject;
            plate.GetComponent<RectTransform>().SetParent(BackgroundObject.transform);
            plate.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
            // Parenting keeps world scale by default, so local scale is reset to 1 afterwards.
            plate.transform.localScale = new Vector3(1, 1, 1);
            plate.name = "tarelka" + 3;
            plate.GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Pincake/" + PlayerPrefs.GetInt("t_h").ToString());
            tarelka = plate;
            // Must run before t_h is zeroed below, or fil would return 0.
            monet = fil();
            // Destroy is deferred to the end of the frame, so childCount does not shrink while
            // this loop removes ing0 onward by name.
            for (int i = 0; i < (GameObject.Find("ingPull").transform.childCount); i++)
            {
                Destroy(GameObject.Find("ing" + i));
            }
            clearIng();
            PlayerPrefs.SetInt("t_h", 0);
            PlayerPrefs.SetInt("p3cont", 0);
            // Zeroing priority3 and tovar3 also lets CustomerThreeOrder hide doom3 once no items
            // remain.
            cont.GetComponent<allPotrebitelControl>().priority3 = 0;
            cont.GetComponent<allPotrebitelControl>().tovar3 = 0;
            MoveController.showMe(plate);
            sound.instance.play(sound.Effect.right);
            state = 1;
        }
    }
    /// <summary>
    /// Returns the coin value for the item index in t_h; for example, 1 gives 5, and any index
    /// outside 1 to 12 gives 0.
    /// </summary>
    int fil()
    {
        if (PlayerPrefs.GetInt("t_h") == 1)
        {
            return 5;
        }
        if (PlayerPrefs.GetInt("t_h") == 2)
        {
            return 8;
        }
        if (PlayerPrefs.GetInt("t_h") == 3)
        {
            return 8;
        }
        if (PlayerPrefs.GetInt("t_h") == 4)
        {
            return 8;
        }
        if (PlayerPrefs.GetInt("t_h") == 5)
        {
            return 6;
        }
        if (PlayerPrefs.GetInt("t_h") == 6)
        {
            return 8;
        }
        if (PlayerPrefs.GetInt("t_h") == 7)
        {
            return 6;
        }
        if (PlayerPrefs.GetInt("t_h") == 8)
        {
            return 6;
        }
        if (PlayerPrefs.GetInt("t_h") == 9)
        {
            return 10;
        }
        if (PlayerPrefs.GetInt("t_h") == 10)
        {
            return 6;
        }
        if (PlayerPrefs.GetInt("t_h") == 11)
        {
            return 6;
        }
        if (PlayerPrefs.GetInt("t_h") == 12)
        {
            return 11;
        }
        return 0;
    }
    public void eat()
    {
        GameObject.Find("potreb" + 3).GetComponent<Animator>().SetTrigger("index_anim");
        sound.instance.play(sound.Effect.e2);
        state = 2;
    }
    /// <summary>
    /// Runs once per dish after the eating animation. It parses the happy label text and raises it
    /// by one, then pays a coin. If every count is zero, pot3 becomes 1. zadacha3 at 0 makes
    /// CustomerThreeOrder end this order.
    /// </summary>
    public void CompleteServing()
    {
        Destroy(tarelka);
        GameObject.Find("happy").GetComponent<Text>().text = (int.Parse(GameObject.Find("happy").GetComponent<Text>().text) + 1).ToString();
        monetka();
        check();
        if (AllServed == 1)
        {
            CustomerControlObject.GetComponent<potrebControl>().pot3 = 1;
        }
        cont.GetComponent<allPotrebitelControl>().zadacha3 = 0;
    }
    public void monetka()
    {
        var coin = Instantiate(monetkaPrefab) as GameObject;
        coin.GetComponent<RectTransform>().SetParent(monetkaPull.transform);
        // The coin starts at x -2000 inside monetkaPull and carries monet as its value.
        coin.GetComponent<RectTransform>().anchoredPosition = new Vector2(-2000f, 0f);
        coin.transform.localScale = new Vector3(1, 1, 1);
        coin.GetComponent<monetka>().CoinValue = monet;
    }
    /// <summary>
    /// Resets the ingredient counter and the PlayerPrefs keys i1 to i15 so the next dish starts
    /// empty.
    /// </summary>
    void clearIng()
    {
        GameObject.Find("IngrigientControls").GetComponent<IngridientControls>().IngredientsAdded = 0;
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
    /// Counts nonzero item counts from index 1. AllServed is set to 1 when none remain and is never
    /// cleared here.
    /// </summary>
    public void check()
    {
        int ot=0;
        for (int i = 1; i < CustomerControlObject.GetComponent<potrebControl>().potreb.Count; i++)
        {
            if (CustomerControlObject.GetComponent<potrebControl>().potreb[i] != 0)
            {
                ot++;
            }
        }
        if (ot == 0)
        {
            AllServed = 1;
        }
    }
}
