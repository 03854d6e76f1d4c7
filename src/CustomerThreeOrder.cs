/*
 * Drives the third customer slot: it draws an order from the shared item counts, shows it, runs a
 * patience countdown, and starts the next order once the exit animation ends. State is shared
 * through allPotrebitelControl, whose tovar3, priority3 and zadacha3 fields this code writes and
 * reads back. A zadacha3 of 1 means an order is waiting, 0 means it ended, and clear parks it at
 * 3. Start calls clear and then genHav. Update ticks the timer while zadacha3 is 1; when zadacha3
 * turns 0 it plays the doom exit, calls clear, and waits for doom_obr to finish before calling
 * genHav again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class CustomerThreeOrder : MonoBehaviour
{
    /// <summary>
    /// Item index picked by genHav. It is set back to 0 at the end of each pick, and the restart
    /// test inside genHav depends on that 0.
    /// </summary>
    public int potreb;
    public int prioriti;
    /// <summary>
    /// Holds the potrebControl whose potreb list stores how many of each item index are still to be
    /// ordered; genHav decrements these counts.
    /// </summary>
    public GameObject potCont;
    public GameObject doom;
    public GameObject cont;
    /// <summary>
    /// Seconds left for the current order. clear sets it to 37, and Update counts it down only
    /// while zadacha3 is 1.
    /// </summary>
    public double myTime;
    public GameObject Indicator1, Indicator2, Indicator3, Indicator4, Indicator5, Indicator6;
    /// <summary>
    /// Set once the doom animator is seen in doom_obr, so the next order starts only after that
    /// state has been both entered and left.
    /// </summary>
    bool waitingorhavchik;
    /// <summary>
    /// Becomes 1 after genHav places an order and 2 after the order ends; only 2 lets the doom_obr
    /// watch start a new order.
    /// </summary>
    public int state;
    /// <summary>
    /// genHav sets this to 0 when no items are left; Update then hides doom3 as soon as tovar3 is
    /// 0.
    /// </summary>
    int nn=1;
    // Use this for initialization
    void Start()
    {
        // Overwrites any inspector value, so an active object with exactly this name must exist
        // before Start; clear on the next line already uses it.
        cont = GameObject.Find("allPotrebitelControl");
        clear();
        genHav();
    }
    /// <summary>
    /// Resets the slot to idle: six indicators hidden, the first face sprite, no item or priority,
    /// and a fresh 37-second timer. zadacha3 becomes 3, which neither Update branch acts on.
    /// </summary>
    public void clear()
    {
        Indicator1.GetComponent<Image>().enabled = false; Indicator2.GetComponent<Image>().enabled = false; Indicator3.GetComponent<Image>().enabled = false; Indicator4.GetComponent<Image>().enabled = false; Indicator5.GetComponent<Image>().enabled = false; Indicator6.GetComponent<Image>().enabled = false;
        GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_Girl_Face1");
        cont.GetComponent<allPotrebitelControl>().tovar3 = 0;
        cont.GetComponent<allPotrebitelControl>().priority3 = 0;
        cont.GetComponent<allPotrebitelControl>().zadacha3 = 3;
        myTime = 37.0;
    }
    // Update is called once per frame
    void Update()
    {
        if (nn == 0)
        {
            if (cont.GetComponent<allPotrebitelControl>().tovar3 == 0)
            {
                GameObject.Find("doom3").SetActive(false);
                // Setting nn back to 1 stops repeated lookups of doom3, which GameObject.Find no
                // longer returns once it is inactive.
                nn = 1;
            }
        }
        if (state == 2)
        {
            if (doom.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("doom_obr"))
            {
                waitingorhavchik = true;
            }
        }
        // Leaving doom_obr after having entered it marks the end of the exit animation; only then
        // is the next order drawn.
        if (waitingorhavchik && state == 2)
        {
            if (!doom.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("doom_obr"))
            {
                genHav();
                waitingorhavchik = false;
            }
        }
        // zadacha3 reaches 0 through the timeout below or from outside. clear then sets it to 3,
        // so this branch runs once per ended order.
        if (cont.GetComponent<allPotrebitelControl>().zadacha3 == 0)
        {
            doom.GetComponent<Animator>().SetInteger("index", 2);
            state = 2;
            clear();
        }
        if (cont.GetComponent<allPotrebitelControl>().zadacha3 == 1)
        {
            // The decrement stops once myTime is no longer positive, so one frame can leave it
            // slightly below 0, which the last check catches.
            if (myTime > 0)
                myTime -= Time.deltaTime;
            // Every earlier threshold stays true as time drops, so the last matching block wins.
            // At myTime 12, the under-15 block leaves four indicators lit, priority3 at 5 and the
            // second face.
            if (myTime < 30)
            {
                Indicator1.GetComponent<Image>().enabled = true;
                Indicator2.GetComponent<Image>().enabled = false;
                Indicator3.GetComponent<Image>().enabled = false;
                Indicator4.GetComponent<Image>().enabled = false;
                Indicator5.GetComponent<Image>().enabled = false;
                Indicator6.GetComponent<Image>().enabled = false;
                cont.GetComponent<allPotrebitelControl>().priority3 = 2;
                GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_Girl_Face1");
            }
            if (myTime < 25)
            {
                Indicator1.GetComponent<Image>().enabled = true;
                Indicator2.GetComponent<Image>().enabled = true;
                Indicator3.GetComponent<Image>().enabled = false;
                Indicator4.GetComponent<Image>().enabled = false;
                Indicator5.GetComponent<Image>().enabled = false;
                Indicator6.GetComponent<Image>().enabled = false;
                cont.GetComponent<allPotrebitelControl>().priority3 = 3;
                GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_Girl_Face1");
            }
            if (myTime < 20)
            {
                GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_Girl_Face2");
                Indicator1.GetComponent<Image>().enabled = true;
                Indicator2.GetComponent<Image>().enabled = true;
                Indicator3.GetComponent<Image>().enabled = true;
                Indicator4.GetComponent<Image>().enabled = false;
                Indicator5.GetComponent<Image>().enabled = false;
                Indicator6.GetComponent<Image>().enabled = false;
                cont.GetComponent<allPotrebitelControl>().priority3 = 4;
            }
            if (myTime < 15)
            {
                Indicator1.GetComponent<Image>().enabled = true;
                Indicator2.GetComponent<Image>().enabled = true;
                Indicator3.GetComponent<Image>().enabled = true;
                Indicator4.GetComponent<Image>().enabled = true;
                Indicator5.GetComponent<Image>().enabled = false;
                Indicator6.GetComponent<Image>().enabled = false;
                cont.GetComponent<allPotrebitelControl>().priority3 = 5;
                GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_Girl_Face2");
            }
            if (myTime < 10)
            {
                GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_Girl_Face3");
                Indicator1.GetComponent<Image>().enabled = true;
                Indicator2.GetComponent<Image>().enabled = true;
                Indicator3.GetComponent<Image>().enabled = true;
                Indicator4.GetComponent<Image>().enabled = true;
                Indicator5.GetComponent<Image>().enabled = true;
                Indicator6.GetComponent<Image>().enabled = false;
                cont.GetComponent<allPotrebitelControl>().priority3 = 6;
            }
            if (myTime < 5)
            {
                Indicator1.GetComponent<Image>().enabled = true;
                Indicator2.GetComponent<Image>().enabled = true;
                Indicator3.GetComponent<Image>().enabled = true;
                Indicator4.GetComponent<Image>().enabled = true;
                Indicator5.GetComponent<Image>().enabled = true;
                Indicator6.GetComponent<Image>().enabled = true;
                cont.GetComponent<allPotrebitelControl>().priority3 = 7;
                GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_Girl_Face3");
            }
            // On timeout, the no_happy label text is parsed as an integer and raised by one.
            // zadacha3 is set to 0 so the next frame runs the exit branch above.
            if (myTime < 0)
            {
                GameObject.Find("no_happy").GetComponent<Text>().text = (int.Parse(GameObject.Find("no_happy").GetComponent<Text>().text) + 1).ToString();
                cont.GetComponent<allPotrebitelControl>().priority3 = 0;
                cont.GetComponent<allPotrebitelControl>().zadacha3 = 0;
            }
        }
    }
    /// <summary>
    /// Picks the next order. It first counts item indexes from 1 upward that have a nonzero count;
    /// if there are none, it only sets nn. Otherwise it walks indexes 1 to 12 and takes a positive
    /// one unless a coin flip skips it. The chosen index goes to tovar3, its count drops by one,
    /// its Pincake sprite is shown, and zadacha3 and priority3 become 1.
    /// </summary>
    public void genHav()
    {
        int rnd;
        int p = 0;
        // Index 0 is skipped both here and in the pick loop.
        for (int i = 1; i < potCont.GetComponent<potrebControl>().potreb.Count; i++)
        {
            if (potCont.GetComponent<potrebControl>().potreb[i] != 0)
            {
                p++;
            }
        }
        if (p == 0)
        {
            nn = 0;
        }
        if (p != 0)
        {
            for (int i = 1; i < 13; i++)
            {
                // Range(0, 2) yields 0 or 1. The flip is forced to 0 when only one index is
                // nonzero, or at index 12. Example: counts at 3 and 7, both flips 1, and index 12
                // empty; potreb stays 0 and the walk restarts at 1.
                if (p != 1 && i!=12)
                    rnd = UnityEngine.Random.Range(0, 2);
                else
                    rnd = 0;
                if (potCont.GetComponent<potrebControl>().potreb[i] > 0)
                {
                    if (rnd == 1)
                    {
                        continue;
                    }
                    potreb = i;
                    cont.GetComponent<allPotrebitelControl>().tovar3 = potreb;
                    potCont.GetComponent<potrebControl>().potreb[i] = potCont.GetComponent<potrebControl>().potreb[i] - 1;
                    break;
                }
                // Restarting at 0 makes the next pass begin at 1. The list must reach index 12.
                if (i == 12)
                    if (potreb == 0)
                    {
                        i = 0;
                    }
            }
            print("potreb 3 = " + potreb);
            doom.SetActive(true);
            doom.GetComponent<Animator>().SetInteger("index", 1);
            state = 1;
            // The fourth Image under potreb3 shows the ordered item, loaded from Pincake by the
            // index number.
            GameObject.Find("potreb3").GetComponentsInChildren<Image>()[3].overrideSprite = Resources.Load<Sprite>("Pincake/" + potreb.ToString());
            // Clearing potreb here is what lets the restart check work on the next call.
            potreb = 0;
            // A zadacha3 of 1 starts the countdown in Update.
            cont.GetComponent<allPotrebitelControl>().zadacha3 = 1;
            cont.GetComponent<allPotrebitelControl>().priority3 = 1;
        }
        p = 0;
    }
}
