/*
 * On start, unless the stored remove-ads flag is true, shows one ad chosen by the first set
 * GameManager flag (checked pause, then over, then win) and clears that flag; the screen view is
 * logged either way.
 */
using UnityEngine;

public class FinalSceneAds : MonoBehaviour
{
    private void Start()
    {
        if (!PlayerPrefsX.GetBool("jetski_unlock_remove_ads"))
        {
            if (GameManager.Instance.pauseG)
            {
                // The flag is cleared so a later load of this scene won't act on it again.
                GameManager.Instance.pauseG = false;
                ConsoliAds.Instance.ShowAd(2);
                ConsoliAds.Instance.LogEvent("ButtonClick", "FinalScene", "pause", 0L);
            }
            else if (GameManager.Instance.overG)
            {
                GameManager.Instance.overG = false;
                ConsoliAds.Instance.ShowAd(3);
            }
            else if (GameManager.Instance.winG)
            {
                GameManager.Instance.winG = false;
                ConsoliAds.Instance.ShowAd(4);
            }
        }
        ConsoliAds.Instance.LogScreen("FinalScene");
    }
}
