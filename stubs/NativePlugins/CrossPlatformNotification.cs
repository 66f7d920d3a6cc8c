// Stands in for VoxelBusters Native Plugins' CrossPlatformNotification and eNotificationRepeatInterval.
using System;
using System.Collections;

namespace VoxelBusters.NativePlugins
{
    /// <summary>
    /// Only NONE exists here; the plugin also has repeat intervals such as minute, hour, day and
    /// week.
    /// </summary>
    public enum eNotificationRepeatInterval
    {
        NONE
    }

    public class CrossPlatformNotification
    {
        public string AlertBody { get; set; }
        public DateTime FireDate { get; set; }
        public eNotificationRepeatInterval RepeatInterval { get; set; }
        public IDictionary UserInfo { get; set; }
        public iOSSpecificProperties iOSProperties { get; set; }
        public AndroidSpecificProperties AndroidProperties { get; set; }

        public class iOSSpecificProperties
        {
            public bool HasAction { get; set; }
            public string AlertAction { get; set; }
        }

        public class AndroidSpecificProperties
        {
            public string ContentTitle { get; set; }
            public string LargeIcon { get; set; }
        }
    }
}
