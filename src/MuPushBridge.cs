/*
 * Instance() creates the shared MuPushBridge on its first call and returns that same object on
 * every later call, giving callers one place to reach the notification methods.
 */
using UnityEngine;

public class MuPushBridge
{
    static MuPushBridge _Instance;
    public static MuPushBridge Instance()
    {
        if (null == _Instance)
        {
            _Instance = new MuPushBridge();
        }
        return _Instance;
    }

    public void ClearAllNotifications()
    {

    }

    public void RemoveLocalNotification(string notyId)
    {
    }

    public void AddLocalNotification(string notyId, string title, string content, int hour, int mimute, int weekday)
    {

    }
    public void StartPushService()
    {
    }

}
