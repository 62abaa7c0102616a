/*
 * Click-error, status-bar and level-type enumerations for the ChartboostSDK namespace; CBLevelType
 * numbering starts at 1, not 0.
 */
using UnityEngine;
namespace ChartboostSDK
{
	public enum CBClickError
	{
		UriInvalid,
		UriUnrecognized,
		AgeGateFailure,
		Internal
	}
	public enum CBStatusBarBehavior
	{
		Ignore,
		RespectButtons,
		Respect
	}
	public enum CBLevelType
	{
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA,
		CHARACTER_LEVEL,
		OTHER_SEQUENTIAL,
		OTHER_NONSEQUENTIAL,
	}
}
