/*
 * Serves the second customer slot once a dish is ready. When the PlayerPrefs key p2cont is 1 and
 * t_h holds an item index, it spawns a plate showing that item, clears ingredient state and stores
 * the coin value. Update then advances through state. When the plate's Animation ends, eat starts
 * the customer's eating trigger. When potreb2's animator has entered and left king,
 * CompleteServing removes the plate, counts a happy customer, pays a coin and sets zadacha2 to 0
 * on the shared allPotrebitelControl.
 */
using UnityEngine;
using UnityEngine.UI;
public class p2cont : MonoBehaviour
{

    public GameObject tarelkaPrefab;
    public GameObject BackgroundObject;
    public GameObject cont;
    int state;// 0-нет тарелки 1-есть тарелка 2-отправка съеденного
    /// <summary>
    /// wait is set while the plate animation plays, and wait2 while potreb2 is in king. This way
    /// each step fires on the frame its animation ends, not before it has started.
    /// </summary>
    bool wait, wait2;
    GameObject tarelka;
    /// <summary>
    /// Coin value for the plate being served. fil sets it from t_h before t_h is cleared.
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
        // Clears a p2cont flag left in PlayerPrefs, which would otherwise spawn a plate on the
        // first frame whenever t_h is positive.
        PlayerPrefs.SetInt("p2cont", 0);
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
            if (GameObject.Find("potreb" + 2).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("king"))
            {
                wait2 = true;
            }
        }
        if (state == 2 && wait2)
        {
            if (!GameObject.Find("potreb" + 2).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("king"))
            {
                CompleteServing();
                wait2 = false;
            }
        }
        // Both keys are reset inside this block, so it runs once per dish.
        if (PlayerPrefs.GetInt("p2cont") == 1 && PlayerPrefs.GetInt("t_h") > 0)
        {
            var plate = Instantiate(tarelkaPrefab) as GameObject;
            plate.GetComponent<RectTransform>().SetParent(BackgroundObject.transform);
            plate.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
            // SetParent keeps world scale by default, so local scale is set back to 1 after
            // parenting.
            plate.transform.localScale = new Vector3(1, 1, 1);
            plate.name = "tarelka" + 2;
            plate.GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Pincake/" + PlayerPrefs.GetInt("t_h").ToString());
            tarelka = plate;
            // fil reads t_h, so it must run before t_h is set to 0 below.
            monet = fil();
            // Destroy takes effect at the end of the frame, so childCount stays fixed through the
            // loop and ing0 up to the last child index are all removed.
            for (int i = 0; i < (GameObject.Find("ingPull").transform.childCount); i++)
            {
                Destroy(GameObject.Find("ing" + i));
            }
            clearIng();
            PlayerPrefs.SetInt("t_h", 0);
            PlayerPrefs.SetInt("p2cont", 0);
            cont.GetComponent<allPotrebitelControl>().priority2 = 0;
            cont.GetComponent<allPotrebitelControl>().tovar2 = 0;
            MoveController.showMe(plate);
            sound.instance.play(sound.Effect.right);
            state = 1;
        }
    }
    /// <summary>
    /// Maps the item index in t_h to a coin value; for example, 9 gives 10 and 12 gives 11. Any
    /// index outside 1 to 12 gives 0.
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
        GameObject.Find("potreb" + 2).GetComponent<Animator>().SetTrigger("index_anim");
        sound.instance.play(sound.Effect.e2);
        state = 2;
    }
    /// <summary>
    /// Runs once per dish after the eating animation. It parses the happy label text and raises it
    /// by one. If check sets AllServed, pot2 on potrebControl becomes 1. Setting zadacha2 to 0
    /// marks this slot's order as done on the shared controller.
    /// </summary>
    public void CompleteServing()
    {
        Destroy(tarelka);
        GameObject.Find("happy").GetComponent<Text>().text = (int.Parse(GameObject.Find("happy").GetComponent<Text>().text) + 1).ToString();
        monetka();
        check();
        if (AllServed == 1)
        {
            CustomerControlObject.GetComponent<potrebControl>().pot2 = 1;
        }
        cont.GetComponent<allPotrebitelControl>().zadacha2 = 0;
    }
    public void monetka()
    {
        var coin = Instantiate(monetkaPrefab) as GameObject;
        coin.GetComponent<RectTransform>().SetParent(monetkaPull.transform);
        // The coin starts at x -1400 inside monetkaPull and carries monet as its value.
        coin.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1400f, 0f);
        coin.transform.localScale = new Vector3(1, 1, 1);
        coin.GetComponent<monetka>().CoinValue = monet;
    }
    /// <summary>
    /// Resets the ingredient count and the PlayerPrefs keys i1 to i15 to 0, ready for the next
    /// dish.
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
    /// Counts nonzero item counts from index 1. AllServed becomes 1 only when none remain, and this
    /// method never sets it back to 0.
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
