// Stand-in for the device's local notification plugin: keeps the scheduled notifications by id
// instead of handing them to the phone.
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
    public class Notification
    {
        public long delay;
        public long interval;
        public string title;
        public string message;
    }

    public static readonly Dictionary<int, Notification> Scheduled = new Dictionary<int, Notification>();

    public static void CancelNotification(int id)
    {
        Scheduled.Remove(id);
    }

    public static void SendRepeatingNotification(int id, long delay, long timeout, string title, string message,
        Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon)
    {
        Scheduled[id] = new Notification { delay = delay, interval = timeout, title = title, message = message };
        Debug.Log("Notification " + id + " scheduled in " + delay + " s, every " + timeout + " s: " + title + " - " + message);
    }
}
