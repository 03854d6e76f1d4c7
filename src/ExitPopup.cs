/*
 * Exit confirmation popup. Yes calls ShowExitInterstitials(true) when the accept toggle is on and
 * otherwise quits the app. No and the Escape key call ShowExitInterstitials(false) only when the
 * toggle is on, and they always hide the popup. Every time the popup is deactivated, OnDisable
 * raises the static onClose event.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExitPopup : MonoBehaviour
{
    public Toggle accept;
    /// <summary>
    /// Static, so subscribers hear about every popup instance and must unsubscribe themselves.
    /// </summary>
    public static event EmptyDelegate onClose;
    public delegate void EmptyDelegate();

    private void Start()
    {
        bool isShow = AMEvents.AMEvents.isShowExitPopup();
        Debug.Log("AMEvents.AMEvents.isShowExitPopup ()" + isShow);
        if (!isShow)
        {
            return;
        }
    }

    public void ClickYes()
    {
        Debug.Log("Close App, accept: " + accept.isOn);
        if (accept.isOn)
        {
            AMEvents.AMEvents.ShowExitInterstitials(true);
        }
        else
        {
            Application.Quit();
        }
    }

    public void ClickNo()
    {
        Debug.Log("Close popup, accept: " + accept.isOn);
        if (accept.isOn)
        {
            AMEvents.AMEvents.ShowExitInterstitials(false);
        }
        gameObject.SetActive(false);
    }

    private void OnDisable()
    {
        // The null check matters because raising an event with no subscribers would throw.
        if (onClose != null)
            onClose();
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("Close popup ESC, accept: " + accept.isOn);
            if (accept.isOn)
            {
                AMEvents.AMEvents.ShowExitInterstitials(false);
            }
            gameObject.SetActive(false);
        }
    }
}
