// Stand-in for the ConsoliAds ad network SDK: a banner flag and rewarded videos that are
// unavailable until the host or a test loads one.
using System;
using System.Collections.Generic;
using UnityEngine;

public class ConsoliAds : MonoBehaviour
{
    static ConsoliAds instance;

    public bool hideAds;
    public bool bannerShown = true;

    readonly HashSet<int> loadedVideos = new HashSet<int>();

    public static ConsoliAds Instance
    {
        get
        {
            if (instance == null)
            {
                // The SDK lives across scene loads, as on a device.
                instance = new GameObject("ConsoliAds").AddComponent<ConsoliAds>();
                DontDestroyOnLoad(instance.gameObject);
            }
            return instance;
        }
    }

    public void HideBanner()
    {
        bannerShown = false;
        Debug.Log("ConsoliAds: banner hidden");
    }

    // Not part of the game's calls: the host's or a test's own call that loads a video for a slot.
    public void MakeRewardedVideoAvailable(int slot)
    {
        loadedVideos.Add(slot);
    }

    public bool IsRewardedVideoAvailable(int slot)
    {
        return loadedVideos.Contains(slot);
    }

    public void ShowRewardedVideo(int slot, Action onWatched)
    {
        if (!loadedVideos.Remove(slot))
        {
            Debug.Log("ConsoliAds: no rewarded video available for slot " + slot);
            return;
        }
        Debug.Log("ConsoliAds: rewarded video shown for slot " + slot);
        if (onWatched != null) onWatched();
    }
}
