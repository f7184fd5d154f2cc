// Stands in for Simple Android Notifications (Assets.SimpleAndroidNotifications): NotificationManager
// schedules local notifications on the device. There is no device: the scheduled notifications are
// kept in NotificationManager.Scheduled, which a test reads; CancelAll empties it, as EngineHost.Reset does.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon { Heart }

    public class NotificationParams
    {
        public int Id;
        public TimeSpan Delay;
        public string Title, Message;
        public bool Sound, Vibrate, Light;
        public NotificationIcon SmallIcon;
        public Color SmallIconColor;
        public string LargeIcon;
    }

    public static class NotificationManager
    {
        static NotificationManager() => EngineHost.AddFrameHook(() => { }, () => Scheduled.Clear());

        /// <summary>The notifications waiting to show, in the order they were scheduled.</summary>
        public static readonly List<NotificationParams> Scheduled = new List<NotificationParams>();

        public static void SendCustom(NotificationParams notificationParams) => Scheduled.Add(notificationParams);
        public static void CancelAll() => Scheduled.Clear();
    }
}
