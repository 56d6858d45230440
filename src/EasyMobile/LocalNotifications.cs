using System;
using UnityEngine;

namespace EasyMobile
{
    public enum NotificationRepeat
    {
        None,
        EveryMinute,
        EveryHour,
        EveryDay,
        EveryWeek
    }

    public enum PushNotificationProvider
    {
        None = 0,
        OneSignal = 1
    }

#if UNITY_IOS || UNITY_ANDROID
    [Flags]
    public enum NotificationAuthOptions
    {
        Alert = 1 << 0,
        Badge = 1 << 1,
        Sound = 1 << 2
    } 
#endif
}
