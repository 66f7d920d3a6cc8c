// Stands in for Unity Analytics (UnityEngine.Analytics.AnalyticsEvent): custom events are printed, not sent.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult
    {
        Ok
    }

    public static class AnalyticsEvent
    {
        public static AnalyticsResult Custom(string customEventName, IDictionary<string, object> eventData = null)
        {
            StringBuilder line = new StringBuilder("[analytics] " + customEventName);
            if (eventData != null)
            {
                foreach (KeyValuePair<string, object> item in eventData)
                    line.Append(" " + item.Key + "=" + Convert.ToString(item.Value, CultureInfo.InvariantCulture));
            }
            Console.Out.WriteLine(line.ToString());
            // Always Ok here, while Unity Analytics can return other results, such as when
            // analytics is disabled.
            return AnalyticsResult.Ok;
        }
    }
}
