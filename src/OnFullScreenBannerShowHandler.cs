/*
 * Activates PauseObj whenever AMEvents reports an interstitial impression or a banner click. The
 * handler is attached only while this component is enabled. A missing PauseObj is logged as a
 * warning when the component is enabled and each time an event arrives, and in that case nothing
 * is activated.
 */
using UnityEngine;
using AMEvents;

public class OnFullScreenBannerShowHandler : MonoBehaviour
{
    public GameObject PauseObj;

    void OnEnable()
    {
        if (PauseObj == null)
        {
            Debug.LogWarning("OnFullScreenBannerShowHandler: PauseObj not set!");
        }
        // Subscribed on each enable and removed in OnDisable.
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
