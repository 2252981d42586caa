// Stand-in for the Simple Android Notifications plug-in: no device is here, so a notification is
// not scheduled but written as a line with its delay, title and message.
using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon { Bell }

    public static class NotificationManager
    {
        public static void SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon)
        {
            Debug.Log("Notification in " + delay + ": " + title + " - " + message);
        }
    }
}
