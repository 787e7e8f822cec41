/*
 * On start, replaces local notification 1 with a repeating one that carries a randomly chosen
 * message from Notifications, titled with the product name.
 */
using UnityEngine;

public class NotificationScript : MonoBehaviour
{

    public string[] Notifications;

    // Start is called before the first frame update
    void Start()
    {
        LocalNotification.CancelNotification(1);
        // With an empty Notifications array, Random.Range(0, 0) gives 0 and the index throws.
        LocalNotification.SendRepeatingNotification(1, 3600, 24 * 60 * 60, Application.productName, Notifications[Random.Range(0, Notifications.Length)], new Color32(0xff, 0x44, 0x44, 255), true, true, true, string.Empty);
    }

    void RegisterForNotif()
    {

    }

    void ScheduleNotification()
    {

    }

    void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
        }
        else
        {
        }
    }
}
