/*
 * Runs the slot 4 knight customer. It takes one item from the shared stock list, publishes it to
 * allPotrebitelControl as tovar4, and counts down a patience timer that fills six stage images and
 * raises priority4. zadacha4 on that controller drives the cycle: 1 means waiting for an order, 0
 * means finished (timed out here or served by p4cont), and 3 is the idle value set by clear(). On
 * 0, the doom leave animation plays, and after it ends genHav picks the next item.
 */
using UnityEngine;
using UnityEngine.UI;

public class KnightCustomerScreen : MonoBehaviour {
    public int potreb;
    public int prioriti;
    public GameObject potCont;
    public GameObject doom;
    public GameObject cont = null;
    public double myTime;

    public GameObject stageImage1, stageImage2, stageImage3, stageImage4, stageImage5, stageImage6;
    /// <summary>
    /// Set once the doom animator is seen in doom_obr during state 2, so genHav waits for that clip
    /// to end rather than firing before it starts.
    /// </summary>
    private bool waitingorhavchik = false;
    /// <summary>
    /// Normally 1. genHav sets it to 0 when every stock entry is empty, and Update then hides doom4
    /// once tovar4 is 0.
    /// </summary>
    private int nn = 1;
    public int state = 0;
    
    
    void Start() {
        cont = GameObject.Find("allPotrebitelControl");
        clear();
        genHav();
    }

    /// <summary>
    /// Hides all six stage images, restores the first face and clears tovar4 and priority4. It sets
    /// zadacha4 to 3, so Update's zadacha4 == 0 branch runs only once per customer, and it refills
    /// myTime to 37.
    /// </summary>
    public void clear() {
        stageImage1.GetComponent<Image>().enabled = false;
        stageImage2.GetComponent<Image>().enabled = false;
        stageImage3.GetComponent<Image>().enabled = false;
        stageImage4.GetComponent<Image>().enabled = false;
        stageImage5.GetComponent<Image>().enabled = false;
        stageImage6.GetComponent<Image>().enabled = false;
        GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_Knight_Face1");
        cont.GetComponent<allPotrebitelControl>().tovar4 = 0;
        cont.GetComponent<allPotrebitelControl>().priority4 = 0;
        cont.GetComponent<allPotrebitelControl>().zadacha4 = 3;
        myTime = 37;
    }
    // Update is called once per frame
    void Update() {

        // GameObject.Find cannot return an inactive object, so nn goes back to 1 to stop a second
        // lookup that would find nothing.
        if(nn == 0 && cont.GetComponent<allPotrebitelControl>().tovar4 == 0) {
            GameObject.Find("doom" + 4).SetActive(false);
            nn = 1;
        }

        if (state == 2) {
            if (doom.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("doom_obr")) {
                waitingorhavchik = true;
            }
        }
        if (waitingorhavchik == true && state == 2) {
            if (!doom.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("doom_obr")) {
                genHav();
                waitingorhavchik = false;
            }
        }

        // Runs on the frame after zadacha4 drops to 0. That comes from the timeout below or from
        // p4cont.FinishCustomer.
        if (cont.GetComponent<allPotrebitelControl>().zadacha4 == 0) {
            doom.GetComponent<Animator>().SetInteger("index", 2);
            state = 2;
            clear();
            
        }

        if (cont.GetComponent<allPotrebitelControl>().zadacha4 == 1) {
            // The decrement can overshoot zero by one frame's delta. For example, 0.01 minus a
            // 0.016 delta gives -0.006, which the timeout check then catches.
            if (myTime > 0) {
                myTime = myTime - Time.deltaTime;
            }
            // The thresholds overlap, so each matching block runs and the last wins. At myTime 12,
            // the blocks for 30, 25, 20 and 15 run, leaving four stage images, priority4 at 5 and
            // the Face2 sprite.
            if (myTime < 30) {
                stageImage1.GetComponent<Image>().enabled = true;
                stageImage2.GetComponent<Image>().enabled = false;
                stageImage3.GetComponent<Image>().enabled = false;
                stageImage4.GetComponent<Image>().enabled = false;
                stageImage5.GetComponent<Image>().enabled = false;
                stageImage6.GetComponent<Image>().enabled = false;
                cont.GetComponent<allPotrebitelControl>().priority4 = 2;
                GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_Knight_Face1");
            }
            if (myTime < 25) {
                stageImage1.GetComponent<Image>().enabled = true;
                stageImage2.GetComponent<Image>().enabled = true;
                stageImage3.GetComponent<Image>().enabled = false;
                stageImage4.GetComponent<Image>().enabled = false;
                stageImage5.GetComponent<Image>().enabled = false;
                stageImage6.GetComponent<Image>().enabled = false;
                cont.GetComponent<allPotrebitelControl>().priority4 = 3;
                GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_Knight_Face1");
            }
            if (myTime < 20) {
                GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_Knight_Face2");
                stageImage1.GetComponent<Image>().enabled = true;
                stageImage2.GetComponent<Image>().enabled = true;
                stageImage3.GetComponent<Image>().enabled = true;
                stageImage4.GetComponent<Image>().enabled = false;
                stageImage5.GetComponent<Image>().enabled = false;
                stageImage6.GetComponent<Image>().enabled = false;
                cont.GetComponent<allPotrebitelControl>().priority4 = 4;
            }
            if (myTime < 15) {
                stageImage1.GetComponent<Image>().enabled = true;
                stageImage2.GetComponent<Image>().enabled = true;
                stageImage3.GetComponent<Image>().enabled = true;
                stageImage4.GetComponent<Image>().enabled = true;
                stageImage5.GetComponent<Image>().enabled = false;
                stageImage6.GetComponent<Image>().enabled = false;
                cont.GetComponent<allPotrebitelControl>().priority4 = 5;
                GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_Knight_Face2");
            }
            if (myTime < 10) {
                GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_Knight_Face3");
                stageImage1.GetComponent<Image>().enabled = true;
                stageImage2.GetComponent<Image>().enabled = true;
                stageImage3.GetComponent<Image>().enabled = true;
                stageImage4.GetComponent<Image>().enabled = true;
                stageImage5.GetComponent<Image>().enabled = true;
                stageImage6.GetComponent<Image>().enabled = false;
                cont.GetComponent<allPotrebitelControl>().priority4 = 6;
            }
            if (myTime < 5) {
                stageImage1.GetComponent<Image>().enabled = true;
                stageImage2.GetComponent<Image>().enabled = true;
                stageImage3.GetComponent<Image>().enabled = true;
                stageImage4.GetComponent<Image>().enabled = true;
                stageImage5.GetComponent<Image>().enabled = true;
                stageImage6.GetComponent<Image>().enabled = true;
                cont.GetComponent<allPotrebitelControl>().priority4 = 7;
                GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_Knight_Face3");
            }
            // Counts an unhappy customer in the no_happy text and sets zadacha4 to 0.
            if (myTime < 0) {
                GameObject.Find("no_happy").GetComponent<Text>().text = (int.Parse(GameObject.Find("no_happy").GetComponent<Text>().text) + 1).ToString();
                cont.GetComponent<allPotrebitelControl>().priority4 = 0;
                cont.GetComponent<allPotrebitelControl>().zadacha4 = 0;
            }
        }



    }

    /// <summary>
    /// Reads indices 1 to 12 of potCont's list, so the list needs at least 13 entries. With no
    /// non-zero entry, it only sets nn to 0. Otherwise it takes one unit of a stocked index, shows
    /// its Pincake sprite on potreb4, starts the doom arrival animation and sets zadacha4 to 1 to
    /// start the countdown.
    /// </summary>
    public void genHav() {
        int a;
        int prov = 0;
        for (int i = 1; i < potCont.GetComponent<potrebControl>().potreb.Count; i++) {
            if (potCont.GetComponent<potrebControl>().potreb[i] != 0) {
                prov++;
            }
        }
        if (prov == 0) {
            nn = 0;
        }
        if (prov != 0) { 
            // Example: with stock only at indices 3 and 7, index 3 is taken if its flip is 0, else
            // index 7 on its flip. If both flips are 1, the pass ends without a choice.
            for (int i = 1; i < 13; i++) {
                // With one stocked index, or at index 12, the flip is forced to 0, so a lone item
                // is taken on the first pass and index 12 is never skipped.
                if (prov != 1 && i != 12) {
                    a = UnityEngine.Random.Range(0, 2);
                } else {
                    a = 0;
                }
                if (potCont.GetComponent<potrebControl>().potreb[i] > 0) {
                    if (a == 1) {
                        continue;
                    }
                    potreb = i;
                    cont.GetComponent<allPotrebitelControl>().tovar4 = potreb;
                    potCont.GetComponent<potrebControl>().potreb[i] = potCont.GetComponent<potrebControl>().potreb[i] - 1;
                    break;
                }
                // If the pass ends without a choice, i becomes 0 and the loop's i++ restarts the
                // scan from index 1.
                if (i == 12 && potreb == 0) {
                    i = 0;
                }
            }
            print("potreb 4 = " + potreb);
            doom.SetActive(true);
            doom.GetComponent<Animator>().SetInteger("index", 1);
            state = 1;
            GameObject.Find("potreb" + 4).GetComponentsInChildren<Image>()[3].overrideSprite = Resources.Load<Sprite>("Pincake/" + potreb.ToString());
            potreb = 0;
            cont.GetComponent<allPotrebitelControl>().zadacha4 = 1;
            cont.GetComponent<allPotrebitelControl>().priority4 = 1;
        }
        prov = 0;
    }
}
