/*
 * Serves lane 5. Update watches PlayerPrefs for a plate request, builds the plate from
 * tarelkaPrefab with the dish sprite, clears the ingredients, priority5 and tovar5, and moves to
 * state 1. Once the plate's Animation has played and stopped, eat triggers the customer's
 * index_anim. After potreb5's animator has entered and left its king state, FinishCustomer removes
 * the plate, counts a happy customer, drops a coin worth fil's value for the dish, and sets
 * zadacha5 to 0 so that p5 moves on.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Serving side of slot 5: turns a finished plate into a served order, with coins and a happy
/// count.
/// </summary>
public class p5cont : MonoBehaviour {

    public GameObject tarelkaPrefab;
    public GameObject bg;
    public GameObject cont = null;
    int state = 0;
    bool wait = false;
    bool wait2 = false;
    int monet = 0;
    GameObject tarelka = null;
    public GameObject monetkaPrefab;
    public GameObject monetkaPull;

    /// <summary>
    /// Set to 1 by check once every order count is zero, and never reset here; FinishCustomer then
    /// raises pot5 on the manager.
    /// </summary>
    public int noRequestsLeft = 0;

    public GameObject win;
    public GameObject lose;

    public GameObject customerControl;
    
    // Use this for initialization
    void Start() {
        // "p5cont" set to 1 by other code, together with "t_h" holding a dish index, requests a
        // plate for this slot.
        PlayerPrefs.SetInt("p5cont", 0);
        // The Game scene wires no field named cont, so it is looked up by name.
        cont = GameObject.Find("allPotrebitelControl");
    }

    // Update is called once per frame
    void Update() {
        // eat runs only after the plate's Animation has been seen playing and then stopped;
        // without wait, a plate whose animation had not started yet would be eaten at once.
        if (state == 1 && tarelka.GetComponent<Animation>().isPlaying) {
            wait = true;
        }
        if (state == 1 && !tarelka.GetComponent<Animation>().isPlaying && wait == true) {
            eat();
            wait = false;
        }
        if (state == 2) {
            // This is the same two-step wait as for the plate: first note that potreb5's animator
            // has entered king, which eat's trigger leads to.
            if(GameObject.Find("potreb" + 5).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("king")) {
                wait2 = true;
            }
        }
        if(state == 2 && wait2) {
            if (!GameObject.Find("potreb" + 5).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("king")) {
                FinishCustomer();
                wait2 = false;
            }
        }
        // t_h must be positive, so a request with no dish index is left pending.
        if (PlayerPrefs.GetInt("p5cont") == 1 && PlayerPrefs.GetInt("t_h") > 0) {

          GameObject plate = Instantiate(tarelkaPrefab) as GameObject;
            plate.GetComponent < RectTransform>().SetParent(bg.transform);
            plate.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            plate.transform.localScale = new Vector3(1, 1, 1);
            plate.name = "tarelka" + 5;
            // Child image [1] of the plate prefab is the pancake, given the sprite for dish t_h.
            plate.GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Pincake/" + PlayerPrefs.GetInt("t_h"));
            tarelka = plate;
            // The coin value has to be read here, before t_h is cleared below, and is kept in
            // monet until FinishCustomer.
            monet = fil();

            // This removes the objects named ing0 up to one less than ingPull's child count.
            for (int i = 0; i < GameObject.Find("ingPull").transform.childCount; i++) {
                Destroy(GameObject.Find("ing" + i));
            }
            clearIng();

            PlayerPrefs.SetInt("t_h", 0);
            PlayerPrefs.SetInt("p5cont", 0);
            // With tovar5 at 0, p5's Update can hide the bubble once no orders are left.
            cont.GetComponent<allPotrebitelControl>().priority5 = 0;
            cont.GetComponent<allPotrebitelControl>().tovar5 = 0;
            MoveController.showMe(plate);
            sound.instance.play(sound.Effect.right);
            // state 1 arms the plate-animation wait at the top of Update.
            state = 1;
        }


    }

    /// <summary>
    /// This maps a dish index to a coin value. For example, t_h 9 gives 10 and t_h 12 gives 11; any
    /// value outside 1 to 12 gives 0.
    /// </summary>
    private int fil() {
        if (PlayerPrefs.GetInt("t_h") == 1) {
            return 5;
        }
        if (PlayerPrefs.GetInt("t_h") == 2) {
            return 8;
        }
        if (PlayerPrefs.GetInt("t_h") == 3) {
            return 8;
        }
        if (PlayerPrefs.GetInt("t_h") == 4) {
            return 8;
        }
        if (PlayerPrefs.GetInt("t_h") == 5) {
            return 6;
        }
        if (PlayerPrefs.GetInt("t_h") == 6) {
            return 8;
        }
        if (PlayerPrefs.GetInt("t_h") == 7) {
            return 6;
        }
        if (PlayerPrefs.GetInt("t_h") == 8) {
            return 6;
        }
        if (PlayerPrefs.GetInt("t_h") == 9) {
            return 10;
        }
        if (PlayerPrefs.GetInt("t_h") == 10) {
            return 6;
        }
        if (PlayerPrefs.GetInt("t_h") == 11) {
            return 6;
        }
        if (PlayerPrefs.GetInt("t_h") == 12) {
            return 11;
        }
        //по умолчанию 
        return 0;
    }


    public void eat() {

        // The Game scene's potreb5 animator moves to its king state on this trigger, and state 2
        // makes Update wait for that state to be entered and left.
        GameObject.Find("potreb" + 5).GetComponent<Animator>().SetTrigger("index_anim");
        sound.instance.play(sound.Effect.e2);
        state = 2;
    }

    public void FinishCustomer() {

        Destroy(tarelka);
        // The happy label is parsed and rewritten, so it must hold an integer.
        GameObject.Find("happy").GetComponent<Text>().text = (int.Parse(GameObject.Find("happy").GetComponent<Text>().text) + 1).ToString();
        // The coin value comes from monet, which was set when the plate was made.
        monetka();
        check();
        if(noRequestsLeft == 1) {
            customerControl.GetComponent<potrebControl>().pot5 = 1;
        }

        // Hands off to p5, whose Update sees 0, resets and queues the next
        // order.
        cont.GetComponent<allPotrebitelControl>().zadacha5 = 0;
    }

    public void monetka() {
        GameObject coin = Instantiate(monetkaPrefab) as GameObject;
        coin.GetComponent < RectTransform>().SetParent(monetkaPull.transform);
        // The coin is placed in monetkaPull at x -700, and its monetka component receives the
        // dish's value as CoinValue.
        coin.GetComponent<RectTransform>().anchoredPosition = new Vector2(-700, 0);
        coin.transform.localScale = new Vector3(1, 1, 1);
        coin.GetComponent<monetka>().CoinValue = monet;
    }

    void clearIng() {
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
        // This clears the per-ingredient keys i1 to i15, matching the ingredient indices that have
        // add and buy buttons in the Game scene.
        PlayerPrefs.SetInt("i13", 0);
        PlayerPrefs.SetInt("i14", 0);
        PlayerPrefs.SetInt("i15", 0);
    }

    public void check() {
        int prov = 0;
        // This uses the same count from index 1 as p5's genHav; noRequestsLeft turns 1 only when
        // every count is zero.
        for (int i = 1; i < customerControl.GetComponent<potrebControl>().potreb.Count; i++) {
            if (customerControl.GetComponent<potrebControl>().potreb[i] != 0) {
                prov++;
            }
        }
        if (prov == 0) {
            noRequestsLeft = 1;
        }
    }
}
