// Stand-in for the Flurry analytics SDK (not on this machine): records and prints each event it is sent.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Analytics
{
	public class Flurry
	{
		public static readonly Flurry Instance = new Flurry();
		public readonly List<string> events = new List<string>();
		readonly HashSet<string> timed = new HashSet<string>();

		void Record(string line) { events.Add(line); Debug.Log("Flurry " + line); }
		public void BeginLogEvent(string eventName)
		{
			timed.Add(eventName);
			Record("begin " + eventName);
		}
		public void EndLogEvent(string eventName)
		{
			if (timed.Remove(eventName)) Record("end " + eventName);
		}
		public void LogEvent(string eventName, Dictionary<string, string> parameters)
		{
			Record(eventName + " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
		}
	}
}
