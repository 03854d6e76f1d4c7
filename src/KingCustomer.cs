/*
 * Runs one customer slot. It draws an order from the shared stock list in potCont and publishes
 * the chosen item, a task code and a patience priority through the allPotrebitelControl fields
 * ending in 1. It then counts down a timer that reveals six ingredient layers and swaps the face
 * sprite as patience drops. The task code links this script to others: genHav sets it to 1, a
 * timeout or p1cont's DestroyPlate sets it to 0, and clear parks it at 3 so the end-of-order
 * branch in Update runs only once. After an order ends, Update waits for the doom animator to
 * enter and then leave doom_obr before genHav draws again.
 */
using UnityEngine;
using UnityEngine.UI;

public class KingCustomer : MonoBehaviour
{
    /// <summary>
    /// Item index picked inside genHav. It is put back to 0 at the end of each draw, so the restart
    /// test in the next draw starts from zero.
    /// </summary>
    public int potreb; 
    public int prioriti;
    /// <summary>
    /// Holds the potrebControl whose potreb list gives the remaining stock for each item index;
    /// index 0 is never read here.
    /// </summary>
    public GameObject potCont;
    /// <summary>
    /// Animated object for this slot. Its Animator gets index 1 when an order is drawn and 2 when
    /// the order ends, and genHav reactivates it.
    /// </summary>
    public GameObject doom;
    /// <summary>
    /// Start overwrites this with a lookup of the object named allPotrebitelControl, so an
    /// inspector value is not kept.
    /// </summary>
    public GameObject cont;
    /// <summary>
    /// Seconds of patience left. clear sets it to 37, and Update counts it down while the task code
    /// is 1.
    /// </summary>
    public double myTime;
    /// <summary>
    /// Six layers, revealed one more at a time as the timer passes 30, 25, 20, 15, 10 and 5.
    /// </summary>
    public GameObject IngredientLayer1;
    public GameObject IngredientLayer2;
    public GameObject IngredientLayer3;
    public GameObject IngredientLayer4;
    public GameObject IngredientLayer5;
    public GameObject IngredientLayer6;
    
    /// <summary>
    /// Set once the doom animator is seen in doom_obr after an order ended, so the next order is
    /// drawn only when that state has been left.
    /// </summary>
    bool waitingorhavchik;
    /// <summary>
    /// Becomes 1 when genHav draws an order and 2 when the order ends; nothing here moves it back
    /// to 0.
    /// </summary>
    public int state;
    /// <summary>
    /// A value of 0 means genHav found no stock. Update then hides doom1 once and sets this back to
    /// 1.
    /// </summary>
    int nn = 1;
    
    // Use this for initialization
    void Start ()
    {
        // The lookup must come before clear, which writes through cont. clear then parks the slot
        // before genHav draws the first order.
        cont = GameObject.Find("allPotrebitelControl");
        clear();
        genHav();
    }
    
    public void clear()
    {
        // Hides every layer, resets the face and clears the published item and priority. It also
        // sets task code 3, which no branch in Update handles, so the slot stays idle until genHav
        // sets 1, and it refills the timer.
        IngredientLayer1.GetComponent<Image>().enabled = false;
        IngredientLayer2.GetComponent<Image>().enabled = false;
        IngredientLayer3.GetComponent<Image>().enabled = false;
        IngredientLayer4.GetComponent<Image>().enabled = false;
        IngredientLayer5.GetComponent<Image>().enabled = false;
        IngredientLayer6.GetComponent<Image>().enabled = false;
        
        // The second Image found on this object and its children is treated as the face.
        GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_Joker_Face1");
        
        cont.GetComponent<allPotrebitelControl>().tovar1 = 0;
        cont.GetComponent<allPotrebitelControl>().priority1 = 0;
        cont.GetComponent<allPotrebitelControl>().zadacha1 = 3;
        myTime = 37;
    }
    
    // Update is called once per frame
    void Update ()
    {
        // Runs only after genHav found the stock empty. It waits until the published item is 0
        // before hiding doom1, and setting nn back to 1 stops it from running again.
        if (nn == 0 && (cont.GetComponent<allPotrebitelControl>().tovar1) == 0)
        {
            GameObject.Find("doom1").SetActive(false);
            nn = 1;
        }
        
        // These two checks act as an edge detector. The first records that doom_obr was entered;
        // the second calls genHav on the first frame the animator is in any other state.
        if(state == 2)
        {
            if(doom.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("doom_obr"))
            {
                waitingorhavchik = true;
            }
        }
        
        if (waitingorhavchik && (state == 2))
        {
            if (!doom.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("doom_obr"))
            {
                genHav();
                waitingorhavchik = false;
            }
        }
        
        // Code 0 comes from the timeout below or from a served plate. clear sets code 3 at once,
        // so this end-of-order step runs on a single frame.
        if (cont.GetComponent<allPotrebitelControl>().zadacha1 == 0)
        {
            doom.GetComponent<Animator>().SetInteger("index", 2);
            state = 2;
            clear();
        }
        
        if (cont.GetComponent<allPotrebitelControl>().zadacha1 == 1){
            // The timer decreases only while it is positive. The frame that crosses zero leaves it
            // negative, which fires the timeout branch, and it stays there until clear refills it.
            if(myTime > 0){
                myTime -= Time.deltaTime;
            }
            
            // Each later threshold that matches overwrites what the earlier ones set, so the
            // strictest true test wins. At myTime 12, the tests for 30, 25, 20 and 15 pass,
            // leaving four layers, priority 5 and Face2.
            if(myTime < 30){
                IngredientLayer1.GetComponent<Image>().enabled = true;
                IngredientLayer2.GetComponent<Image>().enabled = false;
                IngredientLayer3.GetComponent<Image>().enabled = false;
                IngredientLayer4.GetComponent<Image>().enabled = false;
                IngredientLayer5.GetComponent<Image>().enabled = false;
                IngredientLayer6.GetComponent<Image>().enabled = false;
                cont.GetComponent<allPotrebitelControl>().priority1 =2;
                GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_Joker_Face1");
            }
            if(myTime < 25){
                IngredientLayer1.GetComponent<Image>().enabled = true;
                IngredientLayer2.GetComponent<Image>().enabled = true;
                IngredientLayer3.GetComponent<Image>().enabled = false;
                IngredientLayer4.GetComponent<Image>().enabled = false;
                IngredientLayer5.GetComponent<Image>().enabled = false;
                IngredientLayer6.GetComponent<Image>().enabled = false;
                cont.GetComponent<allPotrebitelControl>().priority1 = 3;
                GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_Joker_Face1");
            }
            if(myTime < 20){
                GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_Joker_Face2");
                IngredientLayer1.GetComponent<Image>().enabled = true;
                IngredientLayer2.GetComponent<Image>().enabled = true;
                IngredientLayer3.GetComponent<Image>().enabled = true;
                IngredientLayer4.GetComponent<Image>().enabled = false;
                IngredientLayer5.GetComponent<Image>().enabled = false;
                IngredientLayer6.GetComponent<Image>().enabled = false;
                cont.GetComponent<allPotrebitelControl>().priority1 = 4;
            }
            if(myTime < 15){
                IngredientLayer1.GetComponent<Image>().enabled = true;
                IngredientLayer2.GetComponent<Image>().enabled = true;
                IngredientLayer3.GetComponent<Image>().enabled = true;
                IngredientLayer4.GetComponent<Image>().enabled = true;
                IngredientLayer5.GetComponent<Image>().enabled = false;
                IngredientLayer6.GetComponent<Image>().enabled = false;
                cont.GetComponent<allPotrebitelControl>().priority1 = 5;
                GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_Joker_Face2");
            }
            if(myTime < 10){
                GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_Joker_Face3");
                IngredientLayer1.GetComponent<Image>().enabled = true;
                IngredientLayer2.GetComponent<Image>().enabled = true;
                IngredientLayer3.GetComponent<Image>().enabled = true;
                IngredientLayer4.GetComponent<Image>().enabled = true;
                IngredientLayer5.GetComponent<Image>().enabled = true;
                IngredientLayer6.GetComponent<Image>().enabled = false;
                cont.GetComponent<allPotrebitelControl>().priority1 = 6;
            }
            if(myTime < 5){
                IngredientLayer1.GetComponent<Image>().enabled = true;
                IngredientLayer2.GetComponent<Image>().enabled = true;
                IngredientLayer3.GetComponent<Image>().enabled = true;
                IngredientLayer4.GetComponent<Image>().enabled = true;
                IngredientLayer5.GetComponent<Image>().enabled = true;
                IngredientLayer6.GetComponent<Image>().enabled = true;
                cont.GetComponent<allPotrebitelControl>().priority1 = 7;
                GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_Joker_Face3");
            }
            // On timeout, adds one to the integer shown in the no_happy text and sets code 0, so
            // the next frame runs the end-of-order branch.
            if (myTime < 0){
                GameObject.Find("no_happy").GetComponent<Text>().text = (int.Parse(GameObject.Find("no_happy").GetComponent<Text>().text) + 1).ToString();
                cont.GetComponent<allPotrebitelControl>().priority1 = 0;
                cont.GetComponent<allPotrebitelControl>().zadacha1 = 0;
            }
        }
    }
    /// <summary>
    /// With stock left, picks an item index and announces it through tovar1, then removes one unit
    /// from stock. It restarts the doom animation with index 1, shows the item sprite on potreb1,
    /// and opens the order with code 1 and priority 1. With no stock, it only sets nn to 0 and
    /// leaves the task code as it was.
    /// </summary>
    public void genHav(){
        int skip = 0;
        int n = 0;
        // n counts the nonzero stock entries from index 1 on, and decides whether random skipping
        // is used.
        for(int i = 1; i < potCont.GetComponent<potrebControl>().potreb.Count; i++){
            if(potCont.GetComponent<potrebControl>().potreb[i] != 0){
                n = n + 1;
            }
        }
        print("n=" + n);
        if (n == 0)
        {
            nn = 0;
        }
        if(n != 0){
            // Random.Range with int bounds excludes the upper one, so skip is 0 or 1. Skipping is
            // off when n is 1 and at index 12. With n of 1, the first positive slot is always
            // taken; with n of 3, each positive slot before 12 is passed over half the time.
            for (int i = 1; i < 13; i++){
                if (n != 1 && i != 12){
                    skip = UnityEngine.Random.Range(0, 2);
                }
                else
                {
                    skip = 0;
                }
              
                // Only a positive count can be taken. Taking one lowers that count by one, and
                // break ends the scan.
                if (potCont.GetComponent<potrebControl>().potreb[i] > 0)
                {
                    if (skip == 1)
                    {
                        continue;
                    }

                    potreb = i; 
                    cont.GetComponent<allPotrebitelControl>().tovar1 = potreb;
                    potCont.GetComponent<potrebControl>().potreb[i] = potCont.GetComponent<potrebControl>().potreb[i] -1;  
                    break;
                }
                else {
                    // When the pass reaches 12 with nothing taken, it starts again. i becomes 0
                    // and the loop's i++ makes it 1.
                    if (i == 12 && potreb == 0)
                    {
                        i = 0;
                    }
                }
            }
            print ("potreb 1 = " + potreb);
            doom.SetActive(true);
            doom.GetComponent<Animator>().SetInteger("index", 1);
            state = 1;
            GameObject.Find ("potreb1").GetComponentsInChildren <Image>()[3].overrideSprite = Resources.Load <Sprite> ("Pincake/" + potreb.ToString ());
            // Clearing the picked index here lets the restart test in the next draw see 0.
            potreb = 0;
            cont.GetComponent<allPotrebitelControl>().zadacha1 = 1;
            cont.GetComponent<allPotrebitelControl>().priority1 = 1;
        }
        n = 0;
    }

}
