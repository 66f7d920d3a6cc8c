// Stands in for the OneSignal Unity SDK (v2 builder API): initialisation is recorded and printed;
// no push notification arrives in this process.
using System;

public class OneSignal
{
    public enum OSInFocusDisplayOption
    {
        None,
        InAppAlert,
        Notification
    }

    public delegate void NotificationOpened(OSNotificationOpenedResult result);

    public static OSInFocusDisplayOption inFocusDisplayType = OSInFocusDisplayOption.InAppAlert;

    public class UnityBuilder
    {
        public string appID;
        public NotificationOpened notificationOpenedDelegate;

        public UnityBuilder HandleNotificationOpened(NotificationOpened inNotificationOpenedDelegate)
        {
            notificationOpenedDelegate = inNotificationOpenedDelegate;
            return this;
        }

        public void EndInit()
        {
            Console.WriteLine("[onesignal] init " + appID);
        }
    }

    public static UnityBuilder StartInit(string appID)
    {
        return new UnityBuilder { appID = appID };
    }
}

public class OSNotificationOpenedResult
{
}
