/*
 * Loading popup driven by AMEvents. If isShowStartPopup returns false, the popup deactivates
 * itself at once. Otherwise it subscribes to ChangeStatus and EndShowStatus, shows the first
 * status string and passes the whole list to SetStatus. Each ChangeStatus sets the label and the
 * progress animator's speed. EndShowStatus unsubscribes, hides the loading bar, shows a success
 * text and deactivates the popup after DELAY_BEFORE_CLOSE seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartPopup : MonoBehaviour
{
    const float DELAY_BEFORE_CLOSE = 1.0f;
    public RectTransform Loading;
    public Text label;
    public Animator animator;
    /// <summary>
    /// The label is set to the first entry before SetStatus is called, so text is visible before
    /// the first ChangeStatus arrives.
    /// </summary>
    readonly string[] statuses = { "Load textures", "Building scenes", "Load sounds" };

    // Use this for initialization
    void Start()
    {
        bool isShow = AMEvents.AMEvents.isShowStartPopup();
        Debug.Log("AMEvents.AMEvents.isShowStartPopup () " + isShow);
        if (isShow)
        {
            AMEvents.AMEvents.ChangeStatus += changeStatus;
            AMEvents.AMEvents.EndShowStatus += endShowStatus;
            label.text = statuses[0];
            AMEvents.AMEvents.SetStatus(statuses, true);
        }
        else {
            gameObject.SetActive(false);
        }
    }

    void endShowStatus() {
        AMEvents.AMEvents.ChangeStatus -= changeStatus;
        AMEvents.AMEvents.EndShowStatus -= endShowStatus;
        Loading.gameObject.SetActive(false);
        // With the loading bar hidden, the label is moved to its parent's centre.
        label.GetComponent<RectTransform>().localPosition = Vector3.zero;
        label.text = "Success update!";
        Debug.Log("AMEvents.AMEvents.EndShowStatus");
        // Invoke finds DisableSelf by name, so renaming that method silently breaks the delayed
        // close.
        Invoke("DisableSelf", DELAY_BEFORE_CLOSE);
    }

    void changeStatus(string status, float speedBar)
    {
        Debug.Log("AMEvents.AMEvents.ChangeStatus " + status + " " + speedBar);
        animator.speed = speedBar;
        label.text = status;
    }

    void DisableSelf()
    {
        gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        // Removing a handler that is not subscribed does nothing. This makes the call harmless
        // after endShowStatus or when Start took the hidden branch.
        AMEvents.AMEvents.ChangeStatus -= changeStatus;
        AMEvents.AMEvents.EndShowStatus -= endShowStatus;
    }

}
