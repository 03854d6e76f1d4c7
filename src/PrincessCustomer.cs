/*
 * Mirrors the king slot for customer 2. It picks a dish from the shared stock and publishes it,
 * together with a task code and priority, in the allPotrebitelControl fields ending in 2. While
 * the code is 1, it counts down patience, uncovering ingredient layers and changing the Princess
 * face. A timeout or a served plate sets the code to 0; Update then plays the doom ending and
 * calls clear, which parks the code at 3. Once the doom animator has passed through doom_obr, the
 * next dish is drawn.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrincessCustomer : MonoBehaviour
{
    /// <summary>
    /// Temporary pick inside genHav, zeroed again before genHav returns.
    /// </summary>
    public int potreb;
    public int prioriti;
    /// <summary>
    /// Its potrebControl list is the stock shared with the other slot; both slots decrement the
    /// same counts.
    /// </summary>
    public GameObject potCont;
    /// <summary>
    /// Receives Animator index 1 for a new dish and 2 when the order closes.
    /// </summary>
    public GameObject doom;
    public GameObject cont;
    /// <summary>
    /// Patience in seconds: 37 after clear, lowered every frame while code 2 is 1.
    /// </summary>
    public double myTime;
    public GameObject IngredientLayer1;
    public GameObject IngredientLayer2;
    public GameObject IngredientLayer3;
    public GameObject IngredientLayer4;
    public GameObject IngredientLayer5;
    public GameObject IngredientLayer6;
    
    /// <summary>
    /// Records that doom_obr has been reached, so genHav waits until the animator moves past it.
    /// </summary>
    bool waitingorhavchik;
    public int state;
    /// <summary>
    /// Dropped to 0 when the stock is found empty, which makes Update deactivate doom2 once.
    /// </summary>
    int nn = 1;
    
    // Use this for initialization
    void Start ()
    {
        // cont has to be found first because clear writes tovar2, priority2 and zadacha2 through
        // it.
        cont = GameObject.Find("allPotrebitelControl");
        clear();
        genHav();
    }
    
    public void clear()
    {
        // Clearing leaves code 3, a value Update ignores, so nothing ticks until genHav opens an
        // order.
        IngredientLayer1.GetComponent<Image>().enabled = false;
        IngredientLayer2.GetComponent<Image>().enabled = false;
        IngredientLayer3.GetComponent<Image>().enabled = false;
        IngredientLayer4.GetComponent<Image>().enabled = false;
        IngredientLayer5.GetComponent<Image>().enabled = false;
        IngredientLayer6.GetComponent<Image>().enabled = false;
        
        GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_Princess_Face1");
        
        cont.GetComponent<allPotrebitelControl>().tovar2 = 0;
        cont.GetComponent<allPotrebitelControl>().priority2 = 0;
        cont.GetComponent<allPotrebitelControl>().zadacha2 = 3;
        myTime = 37;
    }
    
    // Update is called once per frame
    void Update ()
    {
        // doom2 is hidden only when both the stock was empty at the last draw and tovar2 has been
        // zeroed.
        if (nn == 0 && (cont.GetComponent<allPotrebitelControl>().tovar2) == 0)
        {
            GameObject.Find("doom2").SetActive(false);
            nn = 1;
        }
        
        // genHav fires on the first frame after doom_obr ends, not while it plays.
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
        
        // Handles code 0 on a single frame, because clear immediately changes it to 3.
        if (cont.GetComponent<allPotrebitelControl>().zadacha2 == 0)
        {
            doom.GetComponent<Animator>().SetInteger("index", 2);
            state = 2;
            clear();
        }
        
        if (cont.GetComponent<allPotrebitelControl>().zadacha2 == 1){
            // A timer at exactly 0 is no longer decremented. One that crosses zero ends negative,
            // which makes the timeout test true.
            if(myTime > 0){
                myTime -= Time.deltaTime;
            }
            
            // Tests overlap, and the last one that holds sets the final layers, priority and face.
            // With 7 seconds left, the layer count reaches five, priority is 6 and the face is
            // Face3.
            if(myTime < 30){
                IngredientLayer1.GetComponent<Image>().enabled = true;
                IngredientLayer2.GetComponent<Image>().enabled = false;
                IngredientLayer3.GetComponent<Image>().enabled = false;
                IngredientLayer4.GetComponent<Image>().enabled = false;
                IngredientLayer5.GetComponent<Image>().enabled = false;
                IngredientLayer6.GetComponent<Image>().enabled = false;
                cont.GetComponent<allPotrebitelControl>().priority2 =2;
                GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_Princess_Face1");
            }
            if(myTime < 25){
                IngredientLayer1.GetComponent<Image>().enabled = true;
                IngredientLayer2.GetComponent<Image>().enabled = true;
                IngredientLayer3.GetComponent<Image>().enabled = false;
                IngredientLayer4.GetComponent<Image>().enabled = false;
                IngredientLayer5.GetComponent<Image>().enabled = false;
                IngredientLayer6.GetComponent<Image>().enabled = false;
                cont.GetComponent<allPotrebitelControl>().priority2 = 3;
                GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_Princess_Face1");
            }
            if(myTime < 20){
                GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_Princess_Face2");
                IngredientLayer1.GetComponent<Image>().enabled = true;
                IngredientLayer2.GetComponent<Image>().enabled = true;
                IngredientLayer3.GetComponent<Image>().enabled = true;
                IngredientLayer4.GetComponent<Image>().enabled = false;
                IngredientLayer5.GetComponent<Image>().enabled = false;
                IngredientLayer6.GetComponent<Image>().enabled = false;
                cont.GetComponent<allPotrebitelControl>().priority2 = 4;
            }
            if(myTime < 15){
                IngredientLayer1.GetComponent<Image>().enabled = true;
                IngredientLayer2.GetComponent<Image>().enabled = true;
                IngredientLayer3.GetComponent<Image>().enabled = true;
                IngredientLayer4.GetComponent<Image>().enabled = true;
                IngredientLayer5.GetComponent<Image>().enabled = false;
                IngredientLayer6.GetComponent<Image>().enabled = false;
                cont.GetComponent<allPotrebitelControl>().priority2 = 5;
                GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_Princess_Face2");
            }
            if(myTime < 10){
                GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_Princess_Face3");
                IngredientLayer1.GetComponent<Image>().enabled = true;
                IngredientLayer2.GetComponent<Image>().enabled = true;
                IngredientLayer3.GetComponent<Image>().enabled = true;
                IngredientLayer4.GetComponent<Image>().enabled = true;
                IngredientLayer5.GetComponent<Image>().enabled = true;
                IngredientLayer6.GetComponent<Image>().enabled = false;
                cont.GetComponent<allPotrebitelControl>().priority2 = 6;
            }
            if(myTime < 5){
                IngredientLayer1.GetComponent<Image>().enabled = true;
                IngredientLayer2.GetComponent<Image>().enabled = true;
                IngredientLayer3.GetComponent<Image>().enabled = true;
                IngredientLayer4.GetComponent<Image>().enabled = true;
                IngredientLayer5.GetComponent<Image>().enabled = true;
                IngredientLayer6.GetComponent<Image>().enabled = true;
                cont.GetComponent<allPotrebitelControl>().priority2 = 7;
                GetComponentsInChildren<Image>()[1].overrideSprite = Resources.Load<Sprite>("Images/5screen_Princess_Face3");
            }
            // The no_happy label must hold an integer; it goes up by one, and code 0 closes the
            // order on the next frame.
            if (myTime < 0){
                GameObject.Find("no_happy").GetComponent<Text>().text = (int.Parse(GameObject.Find("no_happy").GetComponent<Text>().text) + 1).ToString();
                cont.GetComponent<allPotrebitelControl>().priority2 = 0;
                cont.GetComponent<allPotrebitelControl>().zadacha2 = 0;
            }
        }
    }
    /// <summary>
    /// Draws a dish for slot 2, storing it in tovar2 and in the potreb2 sprite and lowering its
    /// stock by one. If no stock is left, only nn changes.
    /// </summary>
    public void genHav(){
        int skip = 0;
        int n = 0;
        // Nonzero entries from index 1 on are counted; a value of 1 turns off random skipping.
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
            // skip is 0 or 1, since the int Range excludes its maximum. Index 12 is never skipped.
            // Example: two stocked types at 3 and 7 mean 3 is taken half the time, otherwise 7
            // half the time, otherwise the scan restarts.
            for (int i = 1; i < 13; i++){
                if (n != 1 && i != 12){
                    skip = UnityEngine.Random.Range(0, 2);
                }
                else
                {
                    skip = 0;
                }
              
                // A slot needs a count above 0 to be chosen; its stock drops by one and the scan
                // stops.
                if (potCont.GetComponent<potrebControl>().potreb[i] > 0)
                {
                    if (skip == 1)
                    {
                        continue;
                    }

                    potreb = i; 
                    cont.GetComponent<allPotrebitelControl>().tovar2 = potreb;
                    potCont.GetComponent<potrebControl>().potreb[i] = potCont.GetComponent<potrebControl>().potreb[i] -1;  
                    break;
                }
                else {
                    // The restart sets i to 0, and the loop's increment then resumes the pass at
                    // type 1.
                    if (i == 12 && potreb == 0)
                    {
                        i = 0;
                    }
                }
            }
            print ("potreb 2 = " + potreb);
            doom.SetActive(true);
            doom.GetComponent<Animator>().SetInteger("index", 1);
            state = 1;
            GameObject.Find ("potreb2").GetComponentsInChildren <Image>()[3].overrideSprite = Resources.Load <Sprite> ("Pincake/" + potreb.ToString ());
            // Zeroing the pick makes the restart check in the next call start clean.
            potreb = 0;
            cont.GetComponent<allPotrebitelControl>().zadacha2 = 1;
            cont.GetComponent<allPotrebitelControl>().priority2 = 1;
        }
        n = 0;
    }
}
