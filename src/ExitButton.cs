/*
 * Deactivates the exit button in Awake when AMEvents reports that the exit popup is disabled;
 * otherwise ShowExitPopup activates the linked popup.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour
{
    public ExitPopup exitPopup;

    private void Awake()
    {
        bool isShow = AMEvents.AMEvents.isShowExitPopup();
        Debug.Log("AMEvents.AMEvents.isShowExitPopup () " + isShow);
        if (!isShow)
        {
            gameObject.SetActive(false);
            return;
        }
    }

    public void ShowExitPopup()
    {
        exitPopup.gameObject.SetActive(true);
    }
}
