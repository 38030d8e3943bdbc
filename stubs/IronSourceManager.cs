// Stand-in for the ad network, which is not to be had here: every rewarded ad plays to its end at once.
using System;

public class IronSourceManager : MoreMountains.Tools.PersistentSingleton<IronSourceManager>
{
    public void ShowRewardedAds(Action onRewarded)
    {
        onRewarded();
    }
}
