using UnityEngine;
using AMEvents;

/// <summary>
/// Turns on the pause object when an interstitial shows or a banner is clicked.
/// </summary>
public class OnFullScreenBannerShowHandler : MonoBehaviour
{
    public GameObject PauseObj;

    void Awake()
    {
        if (PauseObj == null)
        {
            Debug.LogWarning("OnFullScreenBannerShowHandler: PauseObj not set!");
        }
        // Subscribed in Awake but removed in OnDisable, so after a disable and re-enable the
        // handler stays detached.
        Ad.Interstitial.Impression += onFullScreenBanner;
        Ad.Banner.Click += onFullScreenBanner;
    }



    void onFullScreenBanner()
    {
        if (PauseObj == null)
        {
            Debug.LogWarning("OnFullScreenBannerShowHandler: PauseObj not set!");
            return;
        }
        PauseObj.SetActive(true);
    }


    private void OnDisable()
    {
        Ad.Interstitial.Impression -= onFullScreenBanner;
        Ad.Banner.Click -= onFullScreenBanner;
    }
}
