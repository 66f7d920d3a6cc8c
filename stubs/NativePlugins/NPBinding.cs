// Stands in for VoxelBusters Native Plugins' NPBinding (local notifications, rate-my-app) and
// NPSettings: scheduled notifications are kept in a list and printed; nothing is shown by a device.
using System;
using System.Collections.Generic;

namespace VoxelBusters.NativePlugins
{
    public static class NPBinding
    {
        public static NotificationService NotificationService { get; } = new NotificationService();
        public static Utility Utility { get; } = new Utility();
    }

    public class NotificationService
    {
        private readonly List<KeyValuePair<string, CrossPlatformNotification>> scheduled = new List<KeyValuePair<string, CrossPlatformNotification>>();

        public NotificationService()
        {
            UnityEngine.EngineHost.NewProgram += () => scheduled.Clear();
        }

        public string ScheduleLocalNotification(CrossPlatformNotification notification)
        {
            string id = Guid.NewGuid().ToString("N").Substring(0, 8);
            scheduled.Add(new KeyValuePair<string, CrossPlatformNotification>(id, notification));
            Console.WriteLine("[notification] scheduled " + id + " " + notification.FireDate.ToString("s") + " " + notification.AlertBody);
            return id;
        }

        public void CancelLocalNotification(string notificationID)
        {
            if (scheduled.RemoveAll(n => n.Key == notificationID) > 0)
                Console.WriteLine("[notification] cancelled " + notificationID);
        }

        public void CancelAllLocalNotification()
        {
            foreach (KeyValuePair<string, CrossPlatformNotification> n in scheduled)
                Console.WriteLine("[notification] cancelled " + n.Key);
            scheduled.Clear();
        }

        // Removes the delivered ones (fire date passed) from the notification tray.
        public void ClearNotifications()
        {
            scheduled.RemoveAll(n => n.Value.FireDate <= DateTime.Now);
        }
    }

    public class Utility
    {
        public RateMyApp RateMyApp { get; } = new RateMyApp();
    }

    public class RateMyApp
    {
        public void AskForReviewNow()
        {
            Console.WriteLine("[rate] ask for review");
        }
    }

    // The project's settings: rate-my-app is enabled.
    public static class NPSettings
    {
        public static UtilitySettings Utility { get; } = new UtilitySettings();
    }

    public class UtilitySettings
    {
        public RateMyAppSettings RateMyApp { get; } = new RateMyAppSettings();
    }

    public class RateMyAppSettings
    {
        /// <summary>
        /// Fixed to true here; in the plugin this flag comes from the project's Native Plugins
        /// settings and can be turned off there.
        /// </summary>
        public bool IsEnabled { get; } = true;
    }
}
