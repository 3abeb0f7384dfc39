/*
 * Enum values run 0 to 6, then 8 to 10, because ImpressionAlreadyVisible is set to 8.
 */
using UnityEngine;
using SimpleJSON;

namespace ChartboostSDK {
public enum CBImpressionError
{
	Internal,
	InternetUnavailable,
	TooManyConnections,
	WrongOrientation,
	FirstSessionInterstitialsDisabled,
	NetworkFailure,
	NoAdFound,
	ImpressionAlreadyVisible = 8,
	NoHostActivity,
	UserCancellation
}

}
