// Stand-in for the Tapdaq ads plug-in (an ad service): no network and no ads; prints "[ad] ...".
// An ad counts as loaded once asked for (announced through the onAdAvailable callback when one was
// given); a Show of a loaded ad prints it and uses it up; a shown rewarded video pays through its callback.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Tapdaq
{
    public class TDVideoReward
    {
        public int RewardAmount;
    }
}

public enum AdTypes { CPOverAll, CPCategory, Interstitial, Video, Rewarded }
public enum AdSizes { Small, Large }

public class TapdaqManager : SingeltonBase<TapdaqManager>
{
    /// <summary>What a rewarded video pays.</summary>
    public int rewardAmount = 1;
    readonly HashSet<string> loaded = new HashSet<string>();
    Action<AdTypes, AdSizes> onAdAvailable;

    public bool IsVideoAdLoaded { get { return loaded.Contains(Key(AdTypes.Video, AdSizes.Small)); } }
    public bool IsRewardedAdReady() { return loaded.Contains(Key(AdTypes.Rewarded, AdSizes.Small)); }

    static string Key(AdTypes type, AdSizes size) { return type + " " + size; }

    public void InitTapdaq(Action<AdTypes, AdSizes> onAdAvailable, Action onInitialized)
    {
        this.onAdAvailable = onAdAvailable;
        Host.Log("[ad] initialized");
        if (onInitialized != null) onInitialized();
    }

    public void LoadCrossPromotion(AdTypes type, AdSizes size) { Load(type, size); }
    public void LoadAd(AdTypes type) { Load(type, AdSizes.Small); }

    void Load(AdTypes type, AdSizes size)
    {
        loaded.Add(Key(type, size));
        Host.Log("[ad] loaded " + Key(type, size));
        if (onAdAvailable != null) onAdAvailable(type, size);
    }

    bool Show(AdTypes type, AdSizes size)
    {
        bool ready = loaded.Remove(Key(type, size));
        Host.Log(ready ? "[ad] shown " + Key(type, size) : "[ad] not loaded " + Key(type, size));
        return ready;
    }

    public void ShowCrosspromotionAd(Image image, AdTypes type, AdSizes size)
    {
        if (Show(type, size) && image != null) image.enabled = true;
    }

    public void CrosspromotionAction(string action, AdTypes type) { Host.Log("[ad] " + action + " " + type); }
    public void ShowInterstitial() { Show(AdTypes.Interstitial, AdSizes.Small); }
    public void ShowVideo() { Show(AdTypes.Video, AdSizes.Small); }

    public void ShowRewardedVideo(Action<Tapdaq.TDVideoReward> onReward)
    {
        if (Show(AdTypes.Rewarded, AdSizes.Small) && onReward != null) onReward(new Tapdaq.TDVideoReward { RewardAmount = rewardAmount });
    }
}
