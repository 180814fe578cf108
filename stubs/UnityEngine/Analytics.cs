// Stand-in for Unity's UnityEngine.Analytics API. No analytics service is here: each event is
// logged with its parameters and goes nowhere else.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            string text = "Analytics: " + customEventName;
            if (eventData != null)
                foreach (KeyValuePair<string, object> pair in eventData)
                    text += " [" + pair.Key + "=" + pair.Value + "]";
            Debug.Log(text);
        }
    }
}
