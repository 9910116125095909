// Stand-in for Unity Analytics (UnityEngine.Analytics): the service can't be reached here, so a
// custom event is written as a line, "analytics: NAME key=value, ...".
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) =>
			Console.WriteLine("analytics: " + customEventName + " " + string.Join(", ", eventData.Select(pair => pair.Key + "=" + pair.Value)));
	}
}
