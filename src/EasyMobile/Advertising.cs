using UnityEngine;

namespace EasyMobile
{
    /// <summary>
    /// All available ad providers.
    /// </summary>
    public enum AdNetwork
    {
        None,
        AdColony,
        AdMob,
        Chartboost,
        Heyzap,
        UnityAds
    }

#if UNITY_IOS || UNITY_ANDROID
    /// <summary>
    /// Ad positions used by banner ads
    /// </summary>
    public enum BannerAdPosition
    {
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5

    }

    /// A predefined list of ad providers. Such a provider must be also supported by the plugin to have its ads working properly.
    public enum BannerAdNetwork
    {
        None = 0,
        AdMob = 2,
        Heyzap = 4
    }

    /// <summary>
    /// A predefined list of ad providers. Such a provider must be also supported by the plugin to have its ads working properly.
    /// </summary>
    public enum InterstitialAdNetwork
    {
        None,
        AdColony,
        AdMob,
        Chartboost,
        Heyzap,
        UnityAds
    }

    /// <summary>
    /// A predefined list of ad providers. Such a provider must be also supported by the plugin to have its ads working properly.
    /// </summary>
    public enum RewardedAdNetwork
    {
        None,
        AdColony,
        AdMob,
        Chartboost,
        Heyzap,
        UnityAds
    }
#endif
}
