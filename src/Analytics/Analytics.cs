/*
 * Status, log-verbosity and gender enumerations for the analytics namespace; no behavior is
 * defined here.
 */
using UnityEngine;

namespace Analytics
{
	public enum EventRecordStatus
	{
		Failed,
		Recorded,
		UniqueCountExceeded,
		ParamsCountExceeded,
		LogCountExceeded,
		LoggingDelayed
	}
	public enum LogLevel
	{
		None,
		CriticalOnly,
		Debug,
		All
	}
	public enum UserGender
	{
		None,
		Male,
		Female
	}
}
