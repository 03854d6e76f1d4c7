/*
 * Serves slot 1. When PlayerPrefs p1cont is 1 and t_h holds a dish index, Update spawns a plate
 * with that dish, clears the ingredients and enters state 1. Animations then drive the next steps:
 * when the plate animation ends, FeedCustomer triggers potreb1; when potreb1 leaves its king
 * state, DestroyPlate removes the plate, adds a happy count and pays a coin. DestroyPlate also
 * sets zadacha1 to 0, so KingCustomer closes the order.
 */
using UnityEngine;
using UnityEngine.UI;

public class p1cont : MonoBehaviour
{
    public GameObject tarelkaPrefab;
    public GameObject bg;
    public GameObject cont;
    /// <summary>
    /// 0 idle, 1 while the plate animates, 2 while the customer animation runs.
    /// </summary>
    private int state;
    bool wait ;
    bool wait2;
    GameObject tarelka;
    /// <summary>
    /// Coin value of the current dish, taken from fil at spawn time.
    /// </summary>
    int monet;
    public GameObject monetkaPrefab;
    public GameObject monetkaPull;
    /// <summary>
    /// Set to 1 by check once no stock is left; nothing here clears it.
    /// </summary>
    public int allServed;
    public GameObject win;
    public GameObject lose;
    public GameObject customerController;


    // Use this for initialization
    void Start ()
    {
        // PlayerPrefs persists between runs, so the request flag is cleared before the first
        // frame.
        PlayerPrefs.SetInt("p1cont", 0);
        cont = GameObject.Find("allPotrebitelControl");
    }
    
    // Update is called once per frame
    void Update ()
    {
        // As with wait2 below, the flag records that the animation ran, so the next step fires on
        // the frame it stops.
        if(state == 1 && tarelka.GetComponent<Animation>().isPlaying){
            wait = true;
        }
        
        if(state == 1 && !tarelka.GetComponent<Animation>().isPlaying && wait){
            FeedCustomer();
            wait = false;
        }
        
        if(state == 2){
            if(GameObject.Find("potreb" + 1).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("king")){
                wait2 = true;
            }
        }
        
        if(state == 2 && wait2){
            if(!GameObject.Find("potreb" + 1).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("king")){
                DestroyPlate();
                wait2 = false;
             }
        }
        if (PlayerPrefs.GetInt("p1cont") == 1 && PlayerPrefs.GetInt("t_h") > 0)
        {
            GameObject go = Instantiate(tarelkaPrefab) as GameObject;
            go.GetComponent<RectTransform>().SetParent(bg.transform);
            go.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,0);
            go.transform.localScale = new Vector3(1, 1, 1);
            go.name = "tarelka" + 1;
            go.GetComponentsInChildren <Image>()[1].overrideSprite = Resources.Load <Sprite> ("Pincake/" + PlayerPrefs.GetInt("t_h").ToString());
            tarelka = go;
            // fil reads t_h, so it has to run before t_h is zeroed below.
            monet = fil();

            // Destroy is deferred until the end of the frame, so childCount does not shrink during
            // this loop.
            for (int i = 0; i< GameObject.Find("ingPull").transform.childCount; i++ ){
                        Destroy(GameObject.Find("ing" + i));
            }

            clearIng();

            PlayerPrefs.SetInt("t_h", 0);
            PlayerPrefs.SetInt("p1cont", 0);
            // Zeroing tovar1 also lets KingCustomer hide doom1 once stock is gone.
            cont.GetComponent<allPotrebitelControl>().priority1 = 0;
            cont.GetComponent<allPotrebitelControl>().tovar1 = 0;
            MoveController.showMe(go);
            sound.instance.play(sound.Effect.right);
            state = 1;
        }


    }

    /// <summary>
    /// Maps dish indexes 1 to 12 to coin values; for example, 9 gives 10 and 12 gives 11. Any other
    /// value, including 0, gives 0.
    /// </summary>
    private int fil(){
        if (PlayerPrefs.GetInt("t_h") == 1)
                return 5;
        if (PlayerPrefs.GetInt("t_h") == 2)
            return 8;
        if (PlayerPrefs.GetInt("t_h") == 3)
            return 8;
        if (PlayerPrefs.GetInt("t_h") == 4)
            return 8;
        if (PlayerPrefs.GetInt("t_h") == 5)
            return 6;
        if (PlayerPrefs.GetInt("t_h") == 6)
            return 8;
        if (PlayerPrefs.GetInt("t_h") == 7)
            return 6;
        if (PlayerPrefs.GetInt("t_h") == 8)
            return 6;
        if (PlayerPrefs.GetInt("t_h") == 9)
            return 10;
        if (PlayerPrefs.GetInt("t_h") == 10)
            return 6;
        if (PlayerPrefs.GetInt("t_h") == 11)
            return 6;
        if (PlayerPrefs.GetInt("t_h") == 12)
            return 11;
        return 0;
    }

    public void FeedCustomer(){
        GameObject.Find("potreb" + 1).GetComponent <Animator>().SetTrigger("index_anim");
        sound.instance.play(sound.Effect.e2);
        state = 2;
    }

    /// <summary>
    /// monetka relies on monet from the spawn step, and check has to run before allServed is
    /// tested.
    /// </summary>
    public void DestroyPlate(){
        Destroy(tarelka);

        GameObject.Find("happy").GetComponent<Text>().text = (int.Parse(GameObject.Find("happy").GetComponent<Text>().text) + 1).ToString();

        monetka();

        check();

        if (allServed == 1)
        {
            customerController.GetComponent<potrebControl>().pot1 = 1;
        }

        cont.GetComponent<allPotrebitelControl>().zadacha1 = 0;
    }

    public void monetka()
    {
        GameObject go = Instantiate(monetkaPrefab) as GameObject;
        go.GetComponent<RectTransform>().SetParent(monetkaPull.transform);
        // Placed at x -1000 inside monetkaPull; the coin's own script receives the value.
        go.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1000, 0);
        go.transform.localScale = new Vector3(1, 1, 1);
        go.GetComponent<monetka>().CoinValue = monet;
    }

    /// <summary>
    /// Resets the ingredient counter and the fifteen stored keys i1 to i15.
    /// </summary>
    private void clearIng(){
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
    /// Uses the same nonzero count from index 1 as genHav. With nothing left, it sets allServed,
    /// which DestroyPlate passes on as pot1 = 1.
    /// </summary>
    public void check()
    {
        int n = 0;
        for (int i = 1; i < customerController.GetComponent<potrebControl>().potreb.Count; i++)
        {
            if (customerController.GetComponent<potrebControl>().potreb[i] != 0)
            {
                n++;
            }
        }

        if (n == 0)
        {
            allServed = 1;
        }
    }
}
