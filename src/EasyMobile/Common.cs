namespace EasyMobile
{
    public enum AdType
    {
        Banner = 0,
        Interstitial = 1,
        Rewarded = 2
    }
   
    #region IAP related definitions

    // Definition of IAP store.
    public enum IAPStore
    {
        AmazonApps,
        AppleAppStore,
        GooglePlay,
        MacAppStore,
        SamsungApps,
        WindowsStore
    }

#if UNITY_ANDROID
    /// <summary>
    /// IAP stores available on Android platform only.
    /// </summary>
    public enum IAPAndroidStore
    {
        GooglePlay,
        AmazonAppStore,
        SamsungApps,
        NotSpecified
    } 
#endif

    // IAP product purchase types
    public enum IAPProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }
    #endregion
}
