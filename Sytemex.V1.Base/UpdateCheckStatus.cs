/*
 * Outcomes of an update check. Each second name is an alias of the one before it, so both compare
 * equal.
 */
namespace Sytemex.V1.Base
{
	public enum UpdateCheckStatus
	{
		NeedUpdate = 0,
		HasNewVersion = NeedUpdate,
		YourVersionActual = 1,
		IsLastAvailableVersion = YourVersionActual,
		Error = 2,
		CheckError = Error,
		InternalError = 3,
		Unknown = InternalError
	}
}
